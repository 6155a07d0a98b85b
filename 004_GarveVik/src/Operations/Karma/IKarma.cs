/*
 * COM contract with one call to update a customer's agreement, plus an internal deal status enum.
 */
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Karma
{
    [ComVisible(true)]
    public interface IKarma
    {
        bool UpdateCustomerAgreement(int CustomerId, bool IgnoreInvalidCustomers);
    }

    internal enum EDealStatus
    {
        Active = 0,
        Finished = 1
    }
}
