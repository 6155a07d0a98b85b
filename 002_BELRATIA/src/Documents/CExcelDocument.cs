/*
 * Declares CExcelDocument, which has only an empty constructor and holds no state.
 */
namespace BELRATIA.Documents
{
  public class CExcelDocument
  {
    public CExcelDocument()
    {
    }
  }

}
