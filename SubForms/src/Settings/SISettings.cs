using WbcsData;
using WbcsData.Settings;

namespace SubForms.Settings
{
  /// <summary>
  /// The folder preferences of SIStaticVar.FolderSet: the folder set of WbcsData under this name.
  /// </summary>
  public class SIFolderSet : WbcsFolder
  {
    public SIFolderSet(string appName) : base(appName) { }
  }

  /// <summary>
  /// The language preference of SIStaticVar.LanguageSet: WbcsData's language set under this name.
  /// </summary>
  public class SILanguageSetting : SILanguageSet
  {
  }
}
