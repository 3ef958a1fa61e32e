namespace DataManager.CommClass
{
    /// <summary>
    /// The graph windows create one before writing a workbook and use none of its members; the
    /// workbook itself is written with OpenXML in the window.
    /// </summary>
    public class SIDataToExcel
    {
    }
}
