// Stand-in for the DevComponents DotNetBar UI suite (commercial, not served by NuGet).
// Written only from this project's callers: the form base class and the button they use,
// built on the plain WinForms Form and Button.

using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Base class of the program's windows: a plain Form.</summary>
    public class Office2007Form : Form
    {
        /// <summary>Glass title bar in the real suite; no effect here.</summary>
        public bool EnableGlass { get; set; } = true;

        /// <summary>
        /// Mono draws a ToolStrip with a transparent BackColor black; the suite's forms show their
        /// tool strips on the form's colour, so they take it here.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            foreach (ToolStrip strip in FindStrips(Controls))
            {
                if (strip.BackColor == Color.Transparent) strip.BackColor = BackColor;
            }
            base.OnLoad(e);
        }

        private static System.Collections.Generic.IEnumerable<ToolStrip> FindStrips(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is ToolStrip) yield return (ToolStrip)c;
                foreach (ToolStrip s in FindStrips(c.Controls)) yield return s;
            }
        }
    }

    /// <summary>Push button: a Button with the suite's look properties and a tooltip.</summary>
    public class ButtonX : Button
    {
        private ToolTip toolTip;
        private string tooltip = "";
        private eButtonTextAlignment textAlignment = eButtonTextAlignment.Center;

        public eDotNetBarStyle Style { get; set; }
        public eButtonColor ColorTable { get; set; }
        /// <summary>Icon-font glyph shown in the real suite; not drawn here.</summary>
        public string Symbol { get; set; } = "";
        public float SymbolSize { get; set; }

        public eButtonTextAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                TextAlign = value == eButtonTextAlignment.Left ? ContentAlignment.MiddleLeft
                    : value == eButtonTextAlignment.Right ? ContentAlignment.MiddleRight
                    : ContentAlignment.MiddleCenter;
            }
        }

        /// <summary>Text shown when the mouse rests on the button.</summary>
        public string Tooltip
        {
            get { return tooltip; }
            set
            {
                tooltip = value ?? "";
                if (toolTip == null) toolTip = new ToolTip();
                toolTip.SetToolTip(this, tooltip);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
