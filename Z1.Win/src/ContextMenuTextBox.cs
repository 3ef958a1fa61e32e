/*
 * Adds a right-click edit menu to a TextBox, whose six items call the box's own undo, cut, copy,
 * paste, delete and select-all. Each time the menu opens, its items are enabled from the box's
 * undo state, selection, read-only flag and clipboard. SetLanguage relabels the items from a
 * two-row text table.
 */
using System;
using System.Windows.Forms;

namespace Z1.Win
{
    /// <summary>
    /// A TextBox with an edit menu (undo, cut, copy, paste, delete, select all) labelled in the
    /// application's language: 0 English, 1 Korean.
    /// </summary>
    public class ContextMenuTextBox : TextBox
    {
        private static readonly string[][] _Texts =
        {
            new[] { "Undo", "Cut", "Copy", "Paste", "Delete", "Select All" },
            new[] { "실행 취소", "잘라내기", "복사", "붙여넣기", "삭제", "모두 선택" }
        };

        private readonly ToolStripMenuItem[] _Items = new ToolStripMenuItem[6];

        public ContextMenuTextBox(int langIdx)
        {
            // This order must match both rows of _Texts and the indices used in Opening. Index 4
            // is Delete, which replaces the selection with an empty string.
            Action[] actions = { Undo, Cut, Copy, Paste, () => SelectedText = string.Empty, SelectAll };
            ContextMenuStrip menu = new ContextMenuStrip();
            for (int i = 0; i < _Items.Length; i++)
            {
                Action action = actions[i];
                _Items[i] = new ToolStripMenuItem(string.Empty, null, (s, e) => action());
                menu.Items.Add(_Items[i]);
                // Separators follow Undo and Delete, so the menu reads Undo | Cut Copy Paste
                // Delete | Select All.
                if (i == 0 || i == 4)
                    menu.Items.Add(new ToolStripSeparator());
            }
            menu.Opening += (s, e) =>
            {
                bool sel = SelectionLength > 0;
                _Items[0].Enabled = CanUndo && !ReadOnly;
                _Items[1].Enabled = _Items[4].Enabled = sel && !ReadOnly;
                _Items[2].Enabled = sel;
                _Items[3].Enabled = !ReadOnly && Clipboard.ContainsText();
                _Items[5].Enabled = TextLength > 0;
            };
            ContextMenuStrip = menu;
            SetLanguage(langIdx);
        }

        public void SetLanguage(int langIdx)
        {
            // Any index other than 1, negatives included, falls back to English, so _Texts is
            // never indexed out of range.
            string[] texts = _Texts[langIdx == 1 ? 1 : 0];
            for (int i = 0; i < _Items.Length; i++)
                _Items[i].Text = texts[i];
        }
    }
}
