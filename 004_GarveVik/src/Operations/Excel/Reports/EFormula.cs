/*
 * Formula kinds for reports, None at zero; ESumFormula adds a single option, SumDown.
 */
namespace GarveVik.Operations.Excel.Reports
{
    enum EFormula
    {
        None = 0,
    }

    enum ESumFormula
    {
        None = 0,
        SumDown = 1,
    }
}
