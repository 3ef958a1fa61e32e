/*
 * Holds the folder, language and test report settings as static properties, so any code in the
 * program can read or replace them.
 */
using System.Windows.Forms;

using SubForms.Settings;
using WbcsFile.Sequence;

namespace SubForms.Global
{
  /// <summary>
  /// Static variables and preferences.
  /// </summary>
  public class SIStaticVar
  {
    public static SIFolderSet FolderSet { get; set; }
    public static SILanguageSetting LanguageSet { get; set; }
    public static TestReport TestReportSet { get; set; }
  }
}
