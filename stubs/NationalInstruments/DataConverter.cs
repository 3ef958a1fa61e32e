// Stands in for National Instruments Measurement Studio (NationalInstruments.DataConverter),
// written from the callers in SubForms/DataManager: a TimeSpan converts to its total seconds.
using System;
using System.Globalization;

namespace NationalInstruments
{
    public static class DataConverter
    {
        public static object Convert(object value, Type targetType)
        {
            if (value is TimeSpan)
            {
                value = ((TimeSpan)value).TotalSeconds;
            }
            return System.Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
        }
    }
}

namespace NationalInstruments.Common
{
    // The namespace is only imported (CycleGraphForm.Closing.cs); a using needs one type in it.
    internal static class NamespaceAnchor
    {
    }
}
