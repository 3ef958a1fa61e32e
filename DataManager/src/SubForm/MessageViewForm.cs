using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DataManager.SubForm
{
    /// <summary>
    /// The log window of the recovery: one line per message. Closing it only hides it, so the
    /// owner can show it again until it disposes it.
    /// </summary>
    public class MessageViewForm : Form
    {
        private TextBox txtMessage;

        public MessageViewForm(List<string> messages)
        {
            txtMessage = new TextBox();
            txtMessage.Name = "txtMessage";
            txtMessage.Multiline = true;
            txtMessage.ReadOnly = true;
            txtMessage.ScrollBars = ScrollBars.Both;
            txtMessage.WordWrap = false;
            txtMessage.Dock = DockStyle.Fill;
            txtMessage.Lines = messages.ToArray();
            Controls.Add(txtMessage);

            Name = "MessageViewForm";
            Text = "Log view";
            ClientSize = new Size(600, 300);
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }
    }
}
