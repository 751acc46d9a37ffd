using System.Drawing;
using System.Windows.Forms;

namespace M4.OutputWindow
{
    /// <summary>
    /// Kind of message shown in the output window; the icon column shows its name.
    /// </summary>
    public enum OutputIcon
    {
        Info,
        Error
    }

    /// <summary>
    /// Message list under the market watch: contract loading steps and order status messages,
    /// newest first. Safe to call from any thread.
    /// </summary>
    public class OutputWindow : UserControl
    {
        private readonly ListView lvMessages;

        public OutputWindow()
        {
            lvMessages = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            lvMessages.Columns.Add("Type", 70);
            lvMessages.Columns.Add("Time", 140);
            lvMessages.Columns.Add("Id", 120);
            lvMessages.Columns.Add("Message", 700);
            Controls.Add(lvMessages);
        }

        /// <summary>
        /// Adds one line at the top. reference is an order id or other key, shown as given.
        /// </summary>
        public void DisplayOrdStsMessage(string message, OutputIcon icon, string reference, string time, Color color)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => DisplayOrdStsMessage(message, icon, reference, time, color)));
                return;
            }
            var item = new ListViewItem(new[] { icon.ToString(), time, reference, message }) { ForeColor = color };
            lvMessages.Items.Insert(0, item);
            // Keeps the list from growing without bound over a long session.
            if (lvMessages.Items.Count > 500) lvMessages.Items.RemoveAt(500);
        }
    }
}
