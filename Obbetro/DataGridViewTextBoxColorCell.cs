/*
 * Three text cells that recolour themselves each time their value is set: one by the sign of the
 * number or BUY/SELL, one by price movement with a timed reset, and one by a run status text.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace Obbetro
{
    public class DataGridViewTextBoxColorCellGreaterThanZeroOrBuySell : DataGridViewTextBoxCell
    {
        private Color _mColor;
        public Color BackColor;

        /// <summary>
        /// The value must be non-null, since ToString is called on it. Text that does not parse
        /// counts as 0, and values within 0.0001 of zero that are not BUY or SELL keep the colour
        /// from the previous call, or the unset default on the first.
        /// </summary>
        protected override bool SetValue(int rowIndex, Object value)
        {
            double val;
            double.TryParse(value.ToString(), NumberStyles.Any, Thread.CurrentThread.CurrentCulture, out val);
            if (val > 0.0001 || value.ToString() == "BUY")
            {
                _mColor = Color.MediumSeaGreen;
            }
            else if (val < -0.0001 || value.ToString() == "SELL")
            {
                _mColor = Color.Tomato;
            }
            Style.BackColor = _mColor;
            Style.SelectionBackColor = _mColor;
            Style.ForeColor = Color.White;
            Style.SelectionForeColor = Color.White;
            return base.SetValue(rowIndex, value);
        }
    }

    /// <summary>
    /// Flashes a cell up or down colour when its numeric value rises or falls, and a 2-second timer
    /// returns it to the grid's default styles.
    /// </summary>
    public class DataGridViewTextBoxColorCell : DataGridViewTextBoxCell
    {
        private double _mLastValue = 0.0;
        private Color _mColor;
        private Color _mTextColor;

        private System.Timers.Timer _mTimer = null;
        public DataGridViewTextBoxColorCell()
        {
            _mTimer = new System.Timers.Timer(2000) {Enabled = true};
            _mTimer.Elapsed += m_Timer_Tick;
            _mTimer.Start();
        }

        /// <summary>
        /// The comparison is against the value from the previous call, starting at 0: going from
        /// 100.5 to 101 picks the up colour, and an unparsable text counts as 0. BUY and SELL
        /// override the price colour and, by leaving the timer off, keep their colour until the
        /// next update; the casts need value to be a string.
        /// </summary>
        protected override bool SetValue(int rowIndex, Object value)
        {
            _mTimer.Enabled = false;
            double val = 0.0;
            double.TryParse(value.ToString(), NumberStyles.Any, Thread.CurrentThread.CurrentCulture, out val);
            if (val > _mLastValue)
            {
                _mColor = Global.MwupPrice;
                _mTextColor = Color.White;
            }
            else if (val < _mLastValue)
            {
                _mColor = Global.MwdownPrice;
                _mTextColor = Color.White;
            }
            if ((string) value == "BUY")
            {
                _mColor = Color.LimeGreen;
                _mTextColor = Color.White;
            }
            else if ((string) value == "SELL")
            {
                _mColor = Color.Tomato;
                _mTextColor = Color.White;
            }
            Style.BackColor = _mColor;
            Style.SelectionBackColor = _mColor;
            Style.ForeColor = _mTextColor;
            Style.SelectionForeColor = _mTextColor;
            if (((string) value == "BUY") || ((string) value == "SELL"))
                _mTimer.Enabled = false;
            else
                _mTimer.Enabled = true;
            _mLastValue = val;
            return base.SetValue(rowIndex, value);
        }

        /// <summary>
        /// Runs once per flash: it copies the grid's default colours back and then stops the timer.
        /// A cell not yet in a grid is left alone.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            if (DataGridView == null) return;
            // Elapsed runs off the UI thread, so the style change is handed to the grid's thread.
            if (DataGridView.InvokeRequired)
            {
                DataGridView.BeginInvoke(new Action(() => m_Timer_Tick(sender, e)));
                return;
            }
            Style.BackColor = DataGridView.DefaultCellStyle.BackColor;
            Style.SelectionBackColor = DataGridView.DefaultCellStyle.SelectionBackColor;
            Style.ForeColor = DataGridView.DefaultCellStyle.ForeColor;
            Style.SelectionForeColor = DataGridView.DefaultCellStyle.SelectionForeColor;
            _mTimer.Enabled = false;
        }

        /// <summary>
        /// Declared with new, so it runs only when called through this type; it detaches the tick
        /// handler and drops the timer.
        /// </summary>
        public new void Dispose()
        {
            _mTimer.Elapsed -= m_Timer_Tick;
            _mTimer = null;
            base.Dispose();
        }

        ~DataGridViewTextBoxColorCell()
        {
            _mTimer.Elapsed -= m_Timer_Tick;
            _mTimer.Dispose();
        }
    }

    /// <summary>
    /// Colours a status cell: PAUSED shows aqua with black text, RUNNING uses the four public
    /// colour fields set by the owner, and any other text, including null, shows orange with black
    /// text.
    /// </summary>
    public class DataGridViewStatusColorCell : DataGridViewTextBoxCell
    {
        private Color _mColor;
        public Color BackColor;
        public Color ForeColor;
        public Color SelectionBackColor;
        public Color SelectionForeColor;

        protected override bool SetValue(int rowIndex, Object value)
        {
            var txt = (string) value;
            if (txt == "PAUSED")
            {
                _mColor = Color.Aqua;
                Style.BackColor = _mColor;
                Style.SelectionBackColor = _mColor;
                Style.ForeColor = Color.Black;
                Style.SelectionForeColor = Color.Black;
            }
            else if (txt == "RUNNING")
            {
                Style.BackColor = BackColor;
                Style.SelectionBackColor = SelectionBackColor;
                Style.ForeColor = ForeColor;
                Style.SelectionForeColor = SelectionForeColor;
            }
            else
            {
                _mColor = Color.Orange;
                Style.BackColor = _mColor;
                Style.SelectionBackColor = _mColor;
                Style.ForeColor = Color.Black;
                Style.SelectionForeColor = Color.Black;
            }
            return base.SetValue(rowIndex, value);
        }
    }
}
