// Stands in for ComponentOne's C1.Win.C1FlexGrid.Util and C1.Win.C1Input namespaces: the forms of
// DataManager import them but use no type from them, and a using needs one type to exist.
namespace C1.Win.C1FlexGrid.Util
{
    internal static class NamespaceAnchor
    {
    }
}

namespace C1.Win.C1Input
{
    internal static class NamespaceAnchor
    {
    }
}
