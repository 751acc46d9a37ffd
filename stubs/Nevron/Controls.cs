// Stand-in for the commercial Nevron WinForms UI suite (forms and simple controls), written from
// the callers in this repository only. Each control is its plain WinForms base plus the palette
// and property bags the callers set; the bags exist from construction.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
    public class NBorderBag
    {
        public BorderStyle3D Style { get; set; }
    }

    public class NButtonPropertiesBag
    {
        public int BorderOffset { get; set; }
    }

    public enum FillStyle { Solid, Gradient }

    public class NFillInfoBag
    {
        public FillStyle FillStyle { get; set; }
    }

    public class NTooltipInfoBag
    {
        public NPopupAnimationInfo AnimationInfo { get; set; }
    }

    public class NListPropertiesBag
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string CheckBoxDataMember { get; set; }
        public int ItemHeight { get; set; }
    }

    public class NForm : Form
    {
        public NPalette Palette { get; set; } = new NPalette();

        public bool Sizable
        {
            get { return FormBorderStyle == FormBorderStyle.Sizable; }
            set { FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle; }
        }

        public bool SystemMenu
        {
            get { return ControlBox; }
            set { ControlBox = value; }
        }

        public void ApplyPalette(NPalette palette)
        {
            NPalette.Apply(palette, this);
        }
    }

    public class NButton : Button
    {
        public NPalette Palette { get; set; } = new NPalette();
        public NBorderBag Border { get; } = new NBorderBag();
    }

    public class NCheckBox : CheckBox
    {
        public NPalette Palette { get; set; } = new NPalette();
        public NButtonPropertiesBag ButtonProperties { get; } = new NButtonPropertiesBag();
        public bool TransparentBackground { get; set; }
    }

    public class NRadioButton : RadioButton
    {
        public NPalette Palette { get; set; } = new NPalette();
        public NButtonPropertiesBag ButtonProperties { get; } = new NButtonPropertiesBag();
        public bool TransparentBackground { get; set; }
    }

    public class NTextBox : TextBox
    {
        public NPalette Palette { get; set; } = new NPalette();
        public NBorderBag Border { get; } = new NBorderBag();
    }

    public class NComboBox : ComboBox
    {
        public NPalette Palette { get; set; } = new NPalette();
        public NListPropertiesBag ListProperties { get; } = new NListPropertiesBag();
    }

    /// <summary>A combo box item; it shows (ToString) its text.</summary>
    public class NListBoxItem
    {
        private readonly string text;

        /// <summary>
        /// This stub keeps only the text; the image index, checked state, level and image size
        /// passed in are dropped, so the item shows no image, check box or indent, as a Nevron list
        /// item given them would.
        /// </summary>
        public NListBoxItem(string text, int imageIndex, bool isChecked, int level, Size imageSize)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public enum GroupBoxStyle { Default }

    public class NGroupBox : GroupBox
    {
        public NPalette Palette { get; set; } = new NPalette();
        public GroupBoxStyle Style { get; set; }
    }

    public class NUIPanel : Panel
    {
        public NPalette Palette { get; set; } = new NPalette();
        public NFillInfoBag FillInfo { get; } = new NFillInfoBag();
        public NTooltipInfoBag TooltipInfo { get; } = new NTooltipInfoBag();
        public new VScrollProperties VScroll { get { return VerticalScroll; } }
    }

    public class NDataGridView : DataGridView
    {
        public NPalette Palette { get; set; } = new NPalette();
        public bool UseColumnContextMenu { get; set; }
        public bool EnableSkinning { get; set; }
        public bool UseCustomScrollbars { get; set; }

        public void BeginInit()
        {
            ((ISupportInitialize)this).BeginInit();
        }

        public void EndInit()
        {
            ((ISupportInitialize)this).EndInit();
        }
    }

    /// <summary>A status bar whose NStatusBarPanels are drawn by it, with their icon, colours and visibility.</summary>
    public class NStatusBar : StatusBar
    {
        public NPalette Palette { get; set; } = new NPalette();
        public PaletteInheritance PaletteInheritance { get; set; }

        protected override void OnDrawItem(StatusBarDrawItemEventArgs sbdevent)
        {
            NStatusBarPanel panel = sbdevent.Panel as NStatusBarPanel;
            if (panel != null && panel.Visible)
            {
                Rectangle bounds = sbdevent.Bounds;
                if (!panel.BackColor.IsEmpty)
                    using (SolidBrush brush = new SolidBrush(panel.BackColor))
                        sbdevent.Graphics.FillRectangle(brush, bounds);
                int left = bounds.X + 2;
                if (panel.Icon != null)
                {
                    sbdevent.Graphics.DrawIcon(panel.Icon, new Rectangle(left, bounds.Y + (bounds.Height - 16) / 2, 16, 16));
                    left += 18;
                }
                TextFormatFlags alignment = panel.Alignment == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                    : panel.Alignment == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
                TextRenderer.DrawText(sbdevent.Graphics, panel.Text, Font, new Rectangle(left, bounds.Y, bounds.Right - left, bounds.Height),
                    panel.ForeColor.IsEmpty ? ForeColor : panel.ForeColor, alignment | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            base.OnDrawItem(sbdevent);
        }
    }

    public class NStatusBarPanel : StatusBarPanel
    {
        private BorderStyle3D borderStyle;
        private bool visible = true;
        private StatusBarPanelAutoSize shownAutoSize;
        private int shownMinWidth;
        private int shownWidth;

        public NStatusBarPanel()
        {
            Style = StatusBarPanelStyle.OwnerDraw;
        }

        public new BorderStyle3D BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyle3D.Flat ? StatusBarPanelBorderStyle.None
                    : value == BorderStyle3D.Raised ? StatusBarPanelBorderStyle.Raised : StatusBarPanelBorderStyle.Sunken;
            }
        }

        public Color BackColor { get; set; }

        private Color foreColor;
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Parent?.Invalidate(); }
        }

        /// <summary>A hidden panel takes no width and is not drawn.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (!value)
                {
                    shownAutoSize = AutoSize;
                    shownMinWidth = MinWidth;
                    shownWidth = Width;
                    AutoSize = StatusBarPanelAutoSize.None;
                    MinWidth = 0;
                    Width = 0;
                }
                else
                {
                    MinWidth = shownMinWidth;
                    Width = shownWidth;
                    AutoSize = shownAutoSize;
                }
            }
        }
    }

    public class NTabControl : TabControl
    {
    }

    public class NTabItemInfo
    {
        public bool Selected { get; set; }
        public bool Hovered { get; set; }
    }

    /// <summary>Base of a tab renderer: the brush, tab state and bounds that its drawing methods use.</summary>
    public class NTabControlRenderer : IDisposable
    {
        protected SolidBrush Brush = new SolidBrush(Color.Transparent);
        protected NTabItemInfo m_Tab = new NTabItemInfo();
        protected Rectangle m_TabBounds;

        public NTabControlRenderer(NTabControl tab)
        {
        }

        /// <summary>
        /// Both drawing methods have empty bodies in this stub, so a subclass that calls the base
        /// gets no background painted, unlike Nevron's renderer, which draws the tab background
        /// here; the tab control passed to the constructor is not kept either.
        /// </summary>
        protected virtual void DrawTabBackground(Graphics g)
        {
        }

        protected virtual void DrawTabWinDefBackground(Graphics g)
        {
        }

        public void Dispose()
        {
            Brush.Dispose();
        }
    }
}
