namespace SubForms
{
  /// <summary>
  /// Texts shown by SubForms (English).
  /// </summary>
  public class TextResource
  {
    public static TextResource TxtRes { get; } = new TextResource();

    public string DesIndex { get { return "Index"; } }
  }
}
