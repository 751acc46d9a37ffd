/*
 * Adds one ctlQuestionAnswer row for each question that POST2FAQuestions yields, keyed by its id.
 * On Save it gathers the ticked rows into an id-to-answer dictionary, sends that with
 * RequestToSetSecurityQuestionsAndAnswers, shows the reply text and sets DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obbetro.http;

namespace Obbetro
{
    /// <summary>
    /// First-time setup of the security questions: one ctlQuestionAnswer row per question the
    /// server offers; the user ticks up to five, answers them and saves.
    /// </summary>
    public class frmModity2FaQuestions : Form
    {
        /// <summary>Number of ticked questions (kept by the rows).</summary>
        public int Count;

        private readonly primeAPI _api;
        private readonly List<ctlQuestionAnswer> _rows = new List<ctlQuestionAnswer>();
        private Panel pnlQuestions;
        private Button btnSave;

        public frmModity2FaQuestions(primeAPI api)
        {
            _api = api;
            InitializeComponent();
            foreach (KeyValuePair<int, string> question in _api.POST2FAQuestions())
            {
                ctlQuestionAnswer row = new ctlQuestionAnswer(this) { Dock = DockStyle.Top };
                row.Initialize(question.Value, question.Key);
                _rows.Add(row);
                pnlQuestions.Controls.Add(row);
                // Docked controls are laid out from the back of the z-order, so bringing each new
                // row to the front stacks the rows top-down in the order the questions were
                // enumerated.
                row.BringToFront();
            }
        }

        private void InitializeComponent()
        {
            pnlQuestions = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            btnSave = new Button { Text = "Save", Dock = DockStyle.Bottom, Height = 30, ForeColor = SystemColors.ControlText, BackColor = SystemColors.Control };
            btnSave.Click += btnSave_Click;
            Text = "Set security questions (choose 5)";
            BackColor = Color.FromArgb(45, 45, 48);
            ClientSize = new Size(540, 420);
            Controls.Add(pnlQuestions);
            Controls.Add(btnSave);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Dictionary<int, string> answers = new Dictionary<int, string>();
            foreach (ctlQuestionAnswer row in _rows)
            {
                // Unticked rows are skipped, so only the chosen questions are checked and sent.
                if (!row.UcEnabled)
                    continue;
                if (string.IsNullOrWhiteSpace(row.Answer))
                {
                    MessageBox.Show("Answer every chosen question.", Global.AppName);
                    return;
                }
                answers.Add(row.QuesIndex, row.Answer);
            }
            // At least five answers are needed, or every row when fewer than five are offered:
            // with 3 questions offered, 3 answers pass. This check sets no upper bound.
            if (answers.Count < Math.Min(5, _rows.Count))
            {
                MessageBox.Show("Choose 5 questions.", Global.AppName);
                return;
            }
            MessageBox.Show(_api.RequestToSetSecurityQuestionsAndAnswers(answers), Global.AppName);
            // This closes the dialog even when the shown reply reports a failure, because the
            // reply text is only displayed and never examined.
            DialogResult = DialogResult.OK;
        }
    }
}
