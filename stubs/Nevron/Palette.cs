// Stand-in for the commercial Nevron WinForms UI suite (palettes and the UI manager), written
// from the callers in this repository only. A palette is a plain bag of colours; applying it
// sets a control's BackColor/ForeColor from the palette's Control/ControlText colours when set.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI
{
    public enum BorderStyle3D { Flat, Raised, Etched, SunkenOuter }

    public class NPopupAnimationInfo
    {
        public NPopupAnimationInfo(int steps, int stepInterval, bool fade, bool slide)
        {
        }
    }
}

namespace Nevron.UI.WinForm.Controls
{
    public enum ColorScheme { Custom, Blue, GraphitePink, GrayOrange2 }

    public enum PaletteInheritance { Custom }

    public enum PredefinedFrame { FlatWindows7 }

    public class NPalette
    {
        public ColorScheme Scheme { get; set; }
        public Color Border { get; set; }
        public Color Caption { get; set; }
        public Color CaptionText { get; set; }
        public Color CheckedDark { get; set; }
        public Color CheckedLight { get; set; }
        public Color Control { get; set; }
        public Color ControlBorder { get; set; }
        public Color ControlDark { get; set; }
        public Color ControlLight { get; set; }
        public Color ControlText { get; set; }
        public Color Highlight { get; set; }
        public Color HighlightDark { get; set; }
        public Color HighlightLight { get; set; }
        public Color HighlightText { get; set; }
        public Color Menu { get; set; }
        public Color MenuText { get; set; }
        public Color PressedDark { get; set; }
        public Color PressedLight { get; set; }
        public Color SelectedBorder { get; set; }
        public Color Window { get; set; }
        public Color WindowText { get; set; }

        /// <summary>A new palette of the given type; the stand-in reads no colours from the file.</summary>
        public static NPalette FromFile(string path, Type paletteType)
        {
            return (NPalette)Activator.CreateInstance(paletteType);
        }

        /// <summary>Sets the target's colours from a palette; a null palette changes nothing.</summary>
        internal static void Apply(NPalette palette, System.Windows.Forms.Control target)
        {
            if (palette == null) return;
            if (!palette.Control.IsEmpty) target.BackColor = palette.Control;
            if (!palette.ControlText.IsEmpty) target.ForeColor = palette.ControlText;
        }
    }

    public static class NUIManager
    {
        public static NPalette Palette { get; set; } = new NPalette();

        /// <summary>Applies the manager's palette to every open form.</summary>
        public static void ApplyPalette()
        {
            foreach (Form form in Application.OpenForms)
                NPalette.Apply(Palette, form);
        }

        public static void ApplyPalette(System.Windows.Forms.Control target, NPalette palette)
        {
            NPalette.Apply(palette, target);
        }

        public static void SetPredefinedFrame(PredefinedFrame frame)
        {
        }
    }
}
