/*
 * Table kinds with explicit values; Articles is fixed at 20.
 */
namespace GarveVik.Common
{
    enum ETableType
    {
        Articles = 20,
    }
}
