// Stand-in for FastReport's report designer (not served by NuGet). Written only from this
// project's caller FrmFastreportDesigner: a control that shows the report it is given and edits
// it; here the template's text in an editable box.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace FastReport.Design
{
    /// <summary>Designer surface for one report.</summary>
    public class DesignerControl : UserControl
    {
        private readonly TextBox editor;
        private Report report;

        public DesignerControl()
        {
            editor = new TextBox
            {
                Multiline = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 10F)
            };
            editor.TextChanged += Editor_TextChanged;
            Controls.Add(editor);
        }

        /// <summary>The report being designed; edits go straight into it.</summary>
        public Report Report
        {
            get { return report; }
            set
            {
                report = value;
                editor.Text = report == null ? "" : report.Content;
            }
        }

        private void Editor_TextChanged(object sender, EventArgs e)
        {
            if (report == null) return;
            report.Content = editor.Text;
        }
    }
}
