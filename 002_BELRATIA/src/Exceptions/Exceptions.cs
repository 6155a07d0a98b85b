/*
 * Declares two Exception subclasses that add no members; only CSilentException can carry a
 * message.
 */
using System;

namespace BELRATIA.Exceptions
{
  public class CNoException : Exception
  {
    public CNoException()
    {
    }
  }

  public class CSilentException : Exception
  {
    public CSilentException()
    {
    }

    public CSilentException(string Message)
      : base(Message)
    {
    }
  }
}
