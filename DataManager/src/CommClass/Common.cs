using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DataManager.CommClass
{
    public static partial class Common
    {
        /// <summary>
        /// Language index 0 is English and 1 Korean. Only the English text exists, so Korean falls
        /// back to it.
        /// </summary>
        public static CultureInfo GetCulture(int langidx)
        {
            return langidx == 1 ? new CultureInfo("ko-KR") : new CultureInfo("en-US");
        }

        /// <summary>
        /// Re-reads the texts of the form and its controls and tool strip items from the form's
        /// resources in the chosen language. Sizes and places are left as they are. Returns the
        /// culture for Resources.Culture.
        /// </summary>
        public static CultureInfo SetLanguage(Form form, int langidx, Type formType, object extra = null)
        {
            CultureInfo culture = GetCulture(langidx);
            ComponentResourceManager res = new ComponentResourceManager(formType);
            string text = res.GetString("$this.Text", culture);
            if (text != null)
                form.Text = text;
            foreach (Control ctl in form.Controls)
                ApplyText(res, ctl, culture);
            return culture;
        }

        private static void ApplyText(ComponentResourceManager res, Control ctl, CultureInfo culture)
        {
            string text = res.GetString(ctl.Name + ".Text", culture);
            if (text != null)
                ctl.Text = text;
            ToolStrip ts = ctl as ToolStrip;
            if (ts != null)
            {
                foreach (ToolStripItem item in ts.Items)
                    ApplyText(res, item, culture);
            }
            foreach (Control child in ctl.Controls)
                ApplyText(res, child, culture);
        }

        private static void ApplyText(ComponentResourceManager res, ToolStripItem item, CultureInfo culture)
        {
            string text = res.GetString(item.Name + ".Text", culture);
            if (text != null)
                item.Text = text;
            text = res.GetString(item.Name + ".ToolTipText", culture);
            if (text != null)
                item.ToolTipText = text;
            ToolStripDropDownItem dd = item as ToolStripDropDownItem;
            if (dd != null)
            {
                foreach (ToolStripItem sub in dd.DropDownItems)
                    ApplyText(res, sub, culture);
            }
        }

        /// <summary>
        /// Returns how many of the names hold a character that a file name cannot hold.
        /// </summary>
        public static int IsInvalidFileNameChars(string[] names)
        {
            int count = 0;
            char[] invalid = Path.GetInvalidFileNameChars();
            foreach (string name in names)
            {
                if (name.IndexOfAny(invalid) >= 0 || name.IndexOfAny(new char[] { '\\', '/', ':', '?', '"', '*', '|', '<', '>' }) >= 0)
                    count++;
            }
            return count;
        }
    }
}
