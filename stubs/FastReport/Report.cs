// Stand-in for FastReport (report designer and engine, not served by NuGet). Written only from
// this project's caller FrmFastreportDesigner: a report that loads a template file and saves it
// back. The template is kept as its text.

using System.ComponentModel;
using System.IO;
using System.Text;

namespace FastReport
{
    /// <summary>A report template loaded from a file.</summary>
    public class Report : Component
    {
        /// <summary>File the template was loaded from or last saved to.</summary>
        public string FileName { get; set; }

        /// <summary>The template's content.</summary>
        internal string Content { get; set; } = "";

        public void Load(string fileName)
        {
            Content = File.ReadAllText(fileName, Encoding.UTF8);
            FileName = fileName;
        }

        public void Save(string fileName)
        {
            File.WriteAllText(fileName, Content, new UTF8Encoding(false));
            FileName = fileName;
        }
    }
}
