// Stand-in for the OLE automation types (namespace stdole) that the 3D graph's COM interface and
// frm3DPlot use: a font with the members frm3DPlot sets, and a picture type passed through whole.
namespace stdole
{
    public interface StdFont
    {
        string Name { get; set; }
        decimal Size { get; set; }
        bool Bold { get; set; }
    }

    public interface StdPicture
    {
    }
}
