// The string resources of WELNOVAN (Resources.resx).
namespace WELNOVAN.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("WELNOVAN.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AppName
        {
            get { return ResourceManager.GetString("AppName", Culture); }
        }

        internal static string Open_Data_File
        {
            get { return ResourceManager.GetString("Open_Data_File", Culture); }
        }

        internal static string Data_Files
        {
            get { return ResourceManager.GetString("Data_Files", Culture); }
        }

        internal static string All_Files
        {
            get { return ResourceManager.GetString("All_Files", Culture); }
        }

        internal static string NotSupportedFile
        {
            get { return ResourceManager.GetString("NotSupportedFile", Culture); }
        }

        internal static string Export_CSV_File
        {
            get { return ResourceManager.GetString("Export_CSV_File", Culture); }
        }

        internal static string Export_Excel_File
        {
            get { return ResourceManager.GetString("Export_Excel_File", Culture); }
        }

        internal static string CSV_Files
        {
            get { return ResourceManager.GetString("CSV_Files", Culture); }
        }

        internal static string Excel_Files
        {
            get { return ResourceManager.GetString("Excel_Files", Culture); }
        }
    }
}
