/*
 * Provides one lazily created user control whose docked list box collects trimmed log lines;
 * callers on any thread append through one method, which hands the work to the UI thread.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro.UserControls
{
    public class LogsDisplay : UserControl
    {
        #region Singleton...
        private static LogsDisplay _instance;
        private ListBox logDisplayListBox;

        private LogsDisplay()
        {
            InitializeComponent();
            logDisplayListBox.Items.Clear();
        }

        public static LogsDisplay GetInstance()
        {
            return _instance ?? (_instance = new LogsDisplay());
        }
        #endregion

        public void AppendsInLogs(string inputString)
        {
            // Calls from other threads are queued without waiting and re-enter this method on the
            // UI thread.
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(() => AppendsInLogs(inputString)));
            else
            {
                logDisplayListBox.Items.Add(inputString.Trim());
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing only hides the control, so the same instance and its entries come back
            // from GetInstance.
            Hide();
        }

        private void InitializeComponent()
        {
            logDisplayListBox = new ListBox();
            SuspendLayout();
            // 
            // logDisplayListBox
            // 
            logDisplayListBox.Dock = DockStyle.Fill;
            logDisplayListBox.FormattingEnabled = true;
            logDisplayListBox.ItemHeight = 15;
            logDisplayListBox.Location = new Point(0, 0);
            logDisplayListBox.Name = "logDisplayListBox";
            logDisplayListBox.Size = new Size(992, 595);
            logDisplayListBox.TabIndex = 0;
            // 
            // LogsDisplay
            // 
            AutoScaleDimensions = new SizeF(6F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(logDisplayListBox);
            Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = "LogsDisplay";
            Size = new Size(992, 595);
            ResumeLayout(false);

        }
    }
}
