// Stand-in for the commercial Nevron WinForms UI suite (commands, menu bar, context menu),
// written from the callers in this repository only. It replaces the vendor assembly with plain
// WinForms: every NCommand is shown by a ToolStripMenuItem.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
    public class CommandEventArgs : EventArgs
    {
    }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public enum ShowArrowStyle { Standard, Always, Never, SubMenu }

    public enum CommandStyle { Standard, Text, Style2003 }

    public class NMenuOptionsBag
    {
        public bool ImageSpace { get; set; }
        public bool Shadow { get; set; }
        public bool ColumnOnLeft { get; set; }
    }

    /// <summary>Caption and look of a command; Text and Name go to the menu item that shows it.</summary>
    public class NCommandPropertiesBag
    {
        private readonly ToolStripMenuItem item;

        internal NCommandPropertiesBag(ToolStripMenuItem item)
        {
            this.item = item;
        }

        public string Text { get { return item.Text; } set { item.Text = value; } }
        public string Name { get { return item.Name; } set { item.Name = value; } }
        public ShowArrowStyle ShowArrowStyle { get; set; }
        public CommandStyle Style { get; set; }
        public bool TooltipHeading { get; set; }
        public bool TooltipImage { get; set; }
        public bool TooltipShortcut { get; set; }
        public NMenuOptionsBag MenuOptions { get; } = new NMenuOptionsBag();
    }

    /// <summary>The child commands of a menu bar, a command (its sub-menu) or a context menu.</summary>
    public class NCommandCollectionBag
    {
        private readonly ToolStripItemCollection items;

        internal NCommandCollectionBag(ToolStripItemCollection items)
        {
            this.items = items;
        }

        public void AddRange(NCommand[] commands)
        {
            foreach (NCommand command in commands)
                items.Add(command.Item);
        }

        public void Remove(NCommand command)
        {
            if (items.Contains(command.Item))
                items.Remove(command.Item);
        }
    }

    public class NCommand : Component
    {
        internal readonly ToolStripMenuItem Item = new ToolStripMenuItem();
        private bool enabled = true;

        public NCommand()
        {
            Properties = new NCommandPropertiesBag(Item);
            Commands = new NCommandCollectionBag(Item.DropDownItems);
            Item.Click += (sender, e) => PerformClick();
        }

        public NCommandPropertiesBag Properties { get; }
        public NCommandCollectionBag Commands { get; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Item.Enabled = value; }
        }

        public bool Checked
        {
            get { return Item.Checked; }
            set { Item.Checked = value; }
        }

        public event CommandEventHandler Click;

        /// <summary>Raises Click synchronously, as a user's click on the item does; a disabled command does nothing.</summary>
        public void PerformClick()
        {
            if (enabled && Click != null)
                Click(this, new CommandEventArgs());
        }
    }

    public class NContextMenu : Component
    {
        private readonly ContextMenuStrip strip = new ContextMenuStrip();

        public NContextMenu()
        {
            Commands = new NCommandCollectionBag(strip.Items);
        }

        public NCommandCollectionBag Commands { get; }
        public NMenuOptionsBag MenuOptions { get; } = new NMenuOptionsBag();

        public void Show(Point screenPoint)
        {
            strip.Show(screenPoint);
        }

        public void Show(Control owner, Point screenPoint)
        {
            strip.Show(owner, owner.PointToClient(screenPoint));
        }
    }

    public class NMenuBar : MenuStrip
    {
        public NMenuBar()
        {
            Commands = new NCommandCollectionBag(Items);
        }

        public NPalette Palette { get; set; } = new NPalette();
        public NCommandCollectionBag Commands { get; }
    }
}
