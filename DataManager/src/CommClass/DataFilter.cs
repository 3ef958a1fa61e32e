namespace DataManager.CommClass
{
    /// <summary>
    /// Which records MakeGraphData keeps: the same filter as SubForms' own MakeGraphData uses,
    /// under the name the DataManager files import.
    /// </summary>
    public class DataFilter : SubForms.GraphUtil.DataFilter
    {
    }
}
