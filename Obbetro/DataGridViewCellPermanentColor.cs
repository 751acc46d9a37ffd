/*
 * A grid text cell that copies its own four colour fields into its style each time a value is set,
 * so those colours are applied again on every value change.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro
{
   public class DataGridViewCellPermanentColor:DataGridViewTextBoxCell
   {
        public Color BackColor;
        public Color ForeColor;
        public Color SelectionBackColor;
        public Color SelectionForeColor;
        /// <summary>
        /// Colours are applied before the base call stores the value; fields never assigned hold
        /// the default Color.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            Style.BackColor = BackColor;
            Style.SelectionBackColor = SelectionBackColor;
            Style.ForeColor = ForeColor;
            Style.SelectionForeColor = SelectionForeColor;
            return base.SetValue(rowIndex, value);
        }
    }
}
