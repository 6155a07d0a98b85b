/*
 * Declares an empty abstract base whose protected constructor lets only derived classes be
 * created.
 */
namespace BELRATIA.Pipeline
{
    public abstract class CNode
    {
        protected CNode()
        {
        }
    }
}
