// Stand-in for the DevComponents DotNetBar UI suite (commercial, not served by NuGet).
// Written only from this project's callers: the "...X"/"...Ex" controls of
// DevComponents.DotNetBar.Controls, each the matching WinForms control plus the look
// properties the forms set.

using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>Combo box. Items may be DevComponents.Editors.ComboItem (shown by their Text).</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        /// <summary>
        /// The forms ask for owner drawing without drawing anything themselves; the stand-in keeps
        /// the value but lets the combo box draw its items normally.
        /// </summary>
        public new DrawMode DrawMode { get; set; }
    }

    /// <summary>Text box with the suite's border settings.</summary>
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();

        /// <summary>When true, Enter in a single-line box does not beep.</summary>
        public bool PreventEnterBeep { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (PreventEnterBeep && !Multiline && e.KeyChar == '\r') e.Handled = true;
        }
    }

    /// <summary>Check box with the suite's look properties.</summary>
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public Size CheckSignSize { get; set; } = new Size(13, 13);
    }

    /// <summary>Grid: a plain DataGridView (the library fills and reads it by rows and cells).</summary>
    public class DataGridViewX : DataGridView
    {
    }

    /// <summary>List view with the suite's border settings.</summary>
    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public Color DisabledBackColor { get; set; }
    }

    /// <summary>Titled container: a GroupBox showing Text as its caption.</summary>
    public class GroupPanel : GroupBox
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
    }
}
