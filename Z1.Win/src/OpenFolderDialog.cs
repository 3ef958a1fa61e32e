/*
 * Shows a modal folder picker with two parts: a tree of the logical drives, whose subfolders are
 * read from disk only when a node is first expanded, and a path box that the tree's selection
 * fills and the user may edit. Each node keeps its full path in Tag. A node not yet loaded holds
 * one child with a null Tag as a placeholder, so it shows an expand button. OK closes the form
 * only when the box names an existing directory. ShowDialog copies that text to SelectedPath only
 * on OK, so a cancelled dialog keeps the previous value.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Z1.Win
{
    /// <summary>
    /// Asks for a folder: a folder tree that opens at InitialDirectory, and a path box that can
    /// also be typed in. OK is taken only for a folder that exists; SelectedPath then holds it.
    /// </summary>
    public class OpenFolderDialog
    {
        public string InitialDirectory { get; set; }
        public string SelectedPath { get; private set; }

        public OpenFolderDialog()
        {
            InitialDirectory = string.Empty;
            SelectedPath = string.Empty;
        }

        public DialogResult ShowDialog()
        {
            using (FolderForm form = new FolderForm(InitialDirectory))
            {
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                    SelectedPath = form.PathBox.Text;
                return result;
            }
        }

        private class FolderForm : Form
        {
            public readonly TextBox PathBox = new TextBox();
            private readonly TreeView _Tree = new TreeView();

            public FolderForm(string initial)
            {
                Name = "OpenFolderDialog";
                Text = "Select Folder";
                ClientSize = new Size(400, 420);
                StartPosition = FormStartPosition.CenterParent;
                MinimizeBox = MaximizeBox = ShowInTaskbar = false;
                Button ok = new Button { Name = "btnOK", Text = "OK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(230, 388, 75, 24) };
                Button cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(315, 388, 75, 24) };
                PathBox.Name = "txtPath";
                PathBox.Bounds = new Rectangle(10, 358, 380, 22);
                PathBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _Tree.Bounds = new Rectangle(10, 10, 380, 340);
                _Tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _Tree.HideSelection = false;
                _Tree.BeforeExpand += (s, e) => LoadChildren(e.Node);
                _Tree.AfterSelect += (s, e) => PathBox.Text = (string)e.Node.Tag;
                // A click on OK for a missing folder leaves DialogResult unset, so the form stays
                // open and no message is shown. Enter in the path box runs the same check, because
                // ok is the AcceptButton.
                ok.Click += (s, e) =>
                {
                    if (Directory.Exists(PathBox.Text))
                        DialogResult = DialogResult.OK;
                };
                Controls.AddRange(new Control[] { _Tree, PathBox, ok, cancel });
                ActiveControl = PathBox;
                AcceptButton = ok;
                CancelButton = cancel;

                foreach (string root in Directory.GetLogicalDrives())
                    _Tree.Nodes.Add(NewNode(root, root));
                // GetFullPath resolves a relative InitialDirectory against the current directory.
                // A missing or empty one leaves the box empty and the tree collapsed.
                PathBox.Text = Directory.Exists(initial) ? Path.GetFullPath(initial) : string.Empty;
                if (PathBox.Text.Length > 0)
                    SelectPath(PathBox.Text);
            }

            private static TreeNode NewNode(string text, string path)
            {
                TreeNode node = new TreeNode(text) { Tag = path };
                node.Nodes.Add(new TreeNode());
                return node;
            }

            private static void LoadChildren(TreeNode node)
            {
                // Only a node that still holds its single null-Tag placeholder is loaded, so
                // expanding it again does not read the disk again. A loaded folder with no
                // subfolders has zero children and is also skipped.
                if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
                    return;
                node.Nodes.Clear();
                // A folder that cannot be listed ends up with no children instead of raising an
                // error. Its placeholder is already cleared, so it is not tried again.
                try
                {
                    string[] dirs = Directory.GetDirectories((string)node.Tag);
                    // The sort is case-insensitive on full paths, which orders siblings by folder
                    // name.
                    Array.Sort(dirs, StringComparer.OrdinalIgnoreCase);
                    foreach (string dir in dirs)
                        node.Nodes.Add(NewNode(Path.GetFileName(dir), dir));
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Opens the tree down to path, one folder level at a time.
            /// </summary>
            private void SelectPath(string path)
            {
                // Walks down from the drives. At each level it takes the first node whose path
                // equals path or is a parent folder of it, loads that node's children, and goes on
                // until nothing matches or the match is as long as path. Example: C:\Data\Logs
                // matches C:\, then C:\Data, then C:\Data\Logs, and stops there. The deepest match
                // is selected.
                TreeNodeCollection nodes = _Tree.Nodes;
                TreeNode found = null;
                while (true)
                {
                    TreeNode next = null;
                    foreach (TreeNode n in nodes)
                    {
                        // Trimming the separator lets the root C:\ compare as C:. The separator
                        // added in StartsWith keeps C:\Data from matching C:\Database\x.
                        string p = ((string)n.Tag ?? string.Empty).TrimEnd(Path.DirectorySeparatorChar);
                        if (path.TrimEnd(Path.DirectorySeparatorChar).Equals(p, StringComparison.OrdinalIgnoreCase)
                            || path.StartsWith(p + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                        {
                            next = n;
                            break;
                        }
                    }
                    if (next == null)
                        break;
                    found = next;
                    if (((string)next.Tag).TrimEnd(Path.DirectorySeparatorChar).Length >= path.TrimEnd(Path.DirectorySeparatorChar).Length)
                        break;
                    LoadChildren(next);
                    nodes = next.Nodes;
                }
                if (found != null)
                    _Tree.SelectedNode = found;
                // Setting SelectedNode raises AfterSelect, which writes the node's Tag into the
                // box. This line restores the path as it was given.
                PathBox.Text = path;
            }
        }
    }
}
