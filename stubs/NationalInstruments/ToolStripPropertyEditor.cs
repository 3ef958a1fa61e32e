// Stands in for National Instruments Measurement Studio (NationalInstruments.UI.WindowsForms.
// ToolStripPropertyEditor and InstrumentControlStrip), written from frmDiffAnalysis and
// CycleGraphForm: a drop-down list in a tool strip that edits the named public property of its
// source object through reflection and then raises SourceValueChanged.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class InstrumentControlStrip : ToolStrip
    {
    }

    public class ToolStripPropertyEditor : ToolStripControlHost
    {
        private static readonly Color[] _Colors =
        {
            Color.Black, Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Magenta,
            Color.Cyan, Color.Yellow, Color.Brown, Color.Gray, Color.White
        };
        private PropertyEditorSource _Source;
        private bool _Filling;

        public event EventHandler SourceValueChanged;

        public ToolStripPropertyEditor() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed })
        {
            ComboBox.DrawItem += ComboBox_DrawItem;
            ComboBox.SelectionChangeCommitted += ComboBox_SelectionChangeCommitted;
        }

        private ComboBox ComboBox { get { return (ComboBox)Control; } }

        public PropertyEditorRenderMode RenderMode { get; set; }

        /// <summary>
        /// Lists the choices for the property's type (enum values, a colour palette, line widths,
        /// point sizes) with the current value selected.
        /// </summary>
        public PropertyEditorSource Source
        {
            get { return _Source; }
            set
            {
                _Source = value;
                _Filling = true;
                ComboBox.Items.Clear();
                PropertyInfo property = Property;
                if (property != null)
                {
                    object current = property.GetValue(_Source.Source, null);
                    Type type = property.PropertyType;
                    if (type.IsEnum)
                    {
                        foreach (object item in Enum.GetValues(type))
                        {
                            ComboBox.Items.Add(item);
                        }
                    }
                    else if (type == typeof(Color))
                    {
                        foreach (Color item in _Colors)
                        {
                            ComboBox.Items.Add(item);
                        }
                    }
                    else if (type == typeof(float))
                    {
                        for (int i = 1; i <= 5; i++)
                        {
                            ComboBox.Items.Add((float)i);
                        }
                    }
                    else if (type == typeof(Size))
                    {
                        for (int i = 3; i <= 11; i += 2)
                        {
                            ComboBox.Items.Add(new Size(i, i));
                        }
                    }
                    if (!ComboBox.Items.Contains(current))
                    {
                        ComboBox.Items.Add(current);
                    }
                    ComboBox.SelectedItem = current;
                }
                _Filling = false;
            }
        }

        private PropertyInfo Property
        {
            get { return _Source == null || _Source.Source == null ? null : _Source.Source.GetType().GetProperty(_Source.PropertyName); }
        }

        private void ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            PropertyInfo property = Property;
            if (_Filling || property == null || ComboBox.SelectedItem == null)
            {
                return;
            }
            property.SetValue(_Source.Source, ComboBox.SelectedItem, null);
            if (SourceValueChanged != null)
            {
                SourceValueChanged(this, EventArgs.Empty);
            }
        }

        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
            {
                return;
            }
            object item = ComboBox.Items[e.Index];
            Rectangle sample = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 24, e.Bounds.Height - 4);
            if (item is Color)
            {
                using (SolidBrush brush = new SolidBrush((Color)item))
                {
                    e.Graphics.FillRectangle(brush, sample);
                }
                e.Graphics.DrawRectangle(Pens.Gray, sample);
            }
            else if (item is LineStyle || item is float)
            {
                float y = sample.Top + sample.Height / 2f;
                using (Pen pen = new Pen(e.ForeColor, item is float ? (float)item : 1f))
                {
                    pen.DashStyle = item is LineStyle ? ScatterGraph.ToDashStyle((LineStyle)item) : pen.DashStyle;
                    if (!(item is LineStyle) || (LineStyle)item != LineStyle.None)
                    {
                        e.Graphics.DrawLine(pen, sample.Left, y, sample.Right, y);
                    }
                }
            }
            else if (item is PointStyle || item is Size)
            {
                using (Pen pen = new Pen(e.ForeColor))
                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                {
                    PointF c = new PointF(sample.Left + sample.Width / 2f, sample.Top + sample.Height / 2f);
                    ScatterGraph.DrawPoint(e.Graphics, item is PointStyle ? (PointStyle)item : PointStyle.SolidSquare, pen, brush, c,
                        item is Size ? (Size)item : new Size(7, 7));
                }
            }
            string text = item is Color ? ((Color)item).Name : item is Size ? ((Size)item).Width + " x " + ((Size)item).Height : item.ToString();
            bool hasSample = !(item is Enum) || item is LineStyle || item is PointStyle;
            TextRenderer.DrawText(e.Graphics, text, e.Font, new Point(hasSample ? sample.Right + 4 : e.Bounds.Left + 2, e.Bounds.Top + 1), e.ForeColor);
        }
    }
}
