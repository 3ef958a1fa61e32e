/*
 * Streams worksheet cells through OpenXmlWriter and collects the distinct shared strings in one
 * helper whose state spans every sheet it writes. WriteCellValueSax emits each cell as it is
 * produced and turns SharedString text into a table index. SaveSharedStringTable writes the
 * collected table into the workbook afterwards, so it comes after the last cell.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DataManager.CommClass
{
    /// <summary>
    /// Writes worksheets element by element through OpenXmlWriter, so a large sheet is never held
    /// as a DOM.
    /// </summary>
    public class WriteLargeExcelFileEfficiently
    {
        public class OpenXmlWriterHelper
        {
            /// <summary>
            /// _SharedIndex maps each text to its position in _SharedStrings; both grow together,
            /// so list position i is table index i.
            /// </summary>
            private readonly Dictionary<string, int> _SharedIndex = new Dictionary<string, int>();
            private readonly List<string> _SharedStrings = new List<string>();

            /// <summary>
            /// Writes one cell. A SharedString value goes into the shared string table, which
            /// SaveSharedStringTable writes once all sheets are done.
            /// </summary>
            public void WriteCellValueSax(OpenXmlWriter writer, string value, CellValues type, uint styleIndex = 0)
            {
                if (type == CellValues.SharedString)
                {
                    int idx;
                    // A repeated text reuses its first index: writing "A", "B", "A" stores two
                    // strings, and the cells hold 0, 1, 0.
                    if (!_SharedIndex.TryGetValue(value, out idx))
                    {
                        idx = _SharedStrings.Count;
                        _SharedIndex.Add(value, idx);
                        _SharedStrings.Add(value);
                    }
                    // The cell stores the index, not the text.
                    value = idx.ToString();
                }
                List<OpenXmlAttribute> attrs = new List<OpenXmlAttribute>();
                attrs.Add(new OpenXmlAttribute("t", null, new EnumValue<CellValues>(type).InnerText));
                // Style 0 is left out, which leaves the cell on the default style.
                if (styleIndex != 0)
                    attrs.Add(new OpenXmlAttribute("s", null, styleIndex.ToString()));
                writer.WriteStartElement(new Cell(), attrs);
                writer.WriteElement(new CellValue(value));
                writer.WriteEndElement();
            }

            public void SaveSharedStringTable(WorkbookPart workbookPart)
            {
                // Each call adds a new SharedStringTablePart, so this runs once per workbook.
                SharedStringTablePart part = workbookPart.AddNewPart<SharedStringTablePart>();
                using (OpenXmlWriter writer = OpenXmlWriter.Create(part))
                {
                    writer.WriteStartElement(new SharedStringTable());
                    foreach (string s in _SharedStrings)
                    {
                        writer.WriteStartElement(new SharedStringItem());
                        // Preserve keeps leading and trailing spaces of the text.
                        writer.WriteElement(new Text(s) { Space = SpaceProcessingModeValues.Preserve });
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
            }
        }
    }
}
