/*
 * Shows one two-factor question as a checkbox with an answer box below it, and exposes the
 * question, index, answer and checked state as read-only properties. Checking enables and focuses
 * the answer box; unchecking clears and disables it. Each click also adjusts a Count on the parent
 * form, so all these controls on that form share one limit of five checked questions. Initialize
 * sets the question text and index after construction.
 */
using System;
using System.Windows.Forms;

namespace Obbetro
{
    public class ctlQuestionAnswer : UserControl
    {
        #region Private Fields
        /// <summary>
        /// Parent form whose Count is shared with the other question controls and changed in
        /// questionChb_Click.
        /// </summary>
        private frmModity2FaQuestions _parent;
        private System.Windows.Forms.CheckBox questionChb;
        private Nevron.UI.WinForm.Controls.NTextBox txtAnswer;
        #endregion

        #region Public Properties
        public string Question { get; private set; }
        public int QuesIndex { get; private set; }
        public string Answer { get; private set; }
        public bool UcEnabled { get; private set; }
        #endregion

        #region Event Handlers
        private object _clickBox = null;
        #endregion

        #region IContainer
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        public ctlQuestionAnswer(frmModity2FaQuestions parent)
        {
            this.InitializeComponent();
            this._parent = parent;
            this.txtAnswer.TextChanged += new System.EventHandler(this.txtAnswer_TextChanged);
            this.txtAnswer.GotFocus += new System.EventHandler(this.txtAnswer_GotFocus);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Initializes the 2FA question
        /// </summary>
        /// <param name="question">The question to display</param>
        /// <param name="quesIndex">The question index</param>
        public void Initialize(string question, int quesIndex)
        {
            this.questionChb.Text = question;
            this.Question = question;
            this.QuesIndex = quesIndex;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Update properties whenever there is a change in the user's answer
        /// </summary>
        private void txtAnswer_TextChanged(object sender, EventArgs e)
        {
            this.Answer = this.txtAnswer.Text;
        }

        /// <summary>
        /// Enable and Disable the textbox when the question is checked.
        /// </summary>
        private void questionChb_CheckedChanged(object sender, EventArgs e)
        {
            if (this.questionChb.Checked)
            {
                this.txtAnswer.Enabled = true;
                this.txtAnswer.Focus();
                this.UcEnabled = true;
            }
            else
            {
                // Clearing before disabling raises TextChanged, which resets Answer to empty.
                this.txtAnswer.Clear();
                this.txtAnswer.Enabled = false;
                this.UcEnabled = false;
            }
        }

        private void txtAnswer_GotFocus(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // Selects any existing answer so that typing replaces it.
            txt.SelectAll();
        }

        private void questionChb_Click(object sender, EventArgs e)
        {
            this._clickBox = sender;
            // The adjustment runs once for each CheckBox among this control's children, using the
            // clicked sender each time.
            foreach (Control chb in this.Controls)
            {
                if (chb is CheckBox)
                {
                    CheckBox box = sender as CheckBox;
                    // Checked is read as the state after the click: a newly checked box takes a
                    // slot, and an unchecked one frees it.
                    if (box != null && box.Checked)
                    {
                        this._parent.Count++;
                        // Example: with five already checked, a sixth makes Count 6, so the box is
                        // unchecked, Count goes back to 5 and the message is shown.
                        if (this._parent.Count > 5)
                        {
                            // Unchecking here also runs questionChb_CheckedChanged, which clears
                            // and disables the answer box.
                            box.Checked = false;
                            this._parent.Count--;
                            MessageBox.Show("You have already selected 5 questions.", "FinTrader Dealer");
                            return;
                        }
                    }
                    else
                    {
                        this._parent.Count--;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container only when disposing explicitly.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the checkbox docked at the top and the answer box docked at the bottom, disabled
        /// until its question is checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.questionChb = new System.Windows.Forms.CheckBox();
            this.txtAnswer = new Nevron.UI.WinForm.Controls.NTextBox();
            this.SuspendLayout();
            // 
            // questionChb
            // 
            this.questionChb.BackColor = System.Drawing.Color.Transparent;
            this.questionChb.Dock = System.Windows.Forms.DockStyle.Top;
            this.questionChb.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.questionChb.ForeColor = System.Drawing.SystemColors.Control;
            this.questionChb.Location = new System.Drawing.Point(0, 0);
            this.questionChb.Margin = new System.Windows.Forms.Padding(0);
            this.questionChb.Name = "questionChb";
            this.questionChb.Size = new System.Drawing.Size(523, 20);
            this.questionChb.TabIndex = 0;
            this.questionChb.Text = "Question";
            this.questionChb.UseVisualStyleBackColor = false;
            this.questionChb.CheckedChanged += new System.EventHandler(this.questionChb_CheckedChanged);
            this.questionChb.Click += new System.EventHandler(this.questionChb_Click);
            // 
            // txtAnswer
            // 
            this.txtAnswer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtAnswer.Enabled = false;
            this.txtAnswer.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAnswer.Location = new System.Drawing.Point(0, 30);
            this.txtAnswer.Margin = new System.Windows.Forms.Padding(0);
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Custom;
            this.txtAnswer.Size = new System.Drawing.Size(523, 20);
            this.txtAnswer.TabIndex = 1;
            // 
            // ctlQuestionAnswer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtAnswer);
            this.Controls.Add(this.questionChb);
            this.Name = "ctlQuestionAnswer";
            this.Size = new System.Drawing.Size(523, 50);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
