/*
 * Agreement states with explicit values; Idle is the zero default.
 */
namespace GarveVik.Operations.Karma
{
    enum EAgreementStatus
    {
        Idle = 0,
        Agreed = 1,
        Exported = 2,
        Cancelled = 3,
    }
}
