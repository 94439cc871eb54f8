// Stand-in for the DevComponents DotNetBar UI suite (commercial, not served by NuGet).
// Written only from this project's callers: a Bar (status/paging strip) and its items.
// The Bar is a ToolStrip; each item wraps a ToolStripItem that the Bar shows.

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Strip of items (labels, buttons, combo and text boxes) shown in one row.</summary>
    public class Bar : ToolStrip, ISupportInitialize
    {
        private readonly SubItemsCollection items;

        public Bar()
        {
            items = new SubItemsCollection(this);
            GripStyle = ToolStripGripStyle.Hidden;
        }

        /// <summary>The items the bar shows, in order.</summary>
        public new SubItemsCollection Items
        {
            get { return items; }
        }

        public bool AntiAlias { get; set; }
        public bool IsMaximized { get; set; }
        public eDotNetBarStyle Style { get; set; }

        internal ToolStripItemCollection HostItems
        {
            get { return base.Items; }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A Bar's items; adding one puts its ToolStripItem on the bar.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Bar owner;

        internal SubItemsCollection(Bar owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items) Add(item);
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            owner.HostItems.Insert(index, item.HostItem);
        }

        protected override void RemoveItem(int index)
        {
            owner.HostItems.Remove(this[index].HostItem);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, BaseItem item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this) owner.HostItems.Remove(item.HostItem);
            base.ClearItems();
        }
    }

    /// <summary>Base of the items a Bar holds: a name, a text and the ToolStripItem shown.</summary>
    public abstract class BaseItem
    {
        private string name = "";

        internal BaseItem(ToolStripItem hostItem)
        {
            HostItem = hostItem;
        }

        /// <summary>The ToolStripItem that shows this item on its Bar.</summary>
        internal ToolStripItem HostItem { get; }

        public string Name
        {
            get { return name; }
            set
            {
                name = value ?? "";
                HostItem.Name = name;
            }
        }

        public virtual string Text
        {
            get { return HostItem.Text; }
            set { HostItem.Text = value; }
        }
    }

    /// <summary>Text on a Bar.</summary>
    public class LabelItem : BaseItem
    {
        private bool fontBold;

        public LabelItem() : base(new ToolStripLabel()) { }

        public Color BackColor
        {
            get { return HostItem.BackColor; }
            set { HostItem.BackColor = value; }
        }

        public Color ForeColor
        {
            get { return HostItem.ForeColor; }
            set { HostItem.ForeColor = value; }
        }

        public bool FontBold
        {
            get { return fontBold; }
            set
            {
                fontBold = value;
                HostItem.Font = new Font(HostItem.Font, value ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        /// <summary>Underline colour in the real suite; not drawn here.</summary>
        public Color SingleLineColor { get; set; }
        public int ImageTextSpacing { get; set; }
    }

    /// <summary>
    /// Button on a Bar. Click is raised with this ButtonItem as sender. When Symbol (an
    /// icon-font code) is set the button shows it instead of Text, as a plain arrow for the
    /// codes this program uses; otherwise it shows Text.
    /// </summary>
    public class ButtonItem : BaseItem
    {
        private string symbol = "";
        private string text = "";

        public ButtonItem() : base(new ToolStripButton())
        {
            HostItem.Click += delegate(object sender, EventArgs e)
            {
                EventHandler handler = Click;
                if (handler != null) handler(this, e);
            };
        }

        public event EventHandler Click;

        public override string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                Show();
            }
        }

        public string Symbol
        {
            get { return symbol; }
            set
            {
                symbol = value ?? "";
                Show();
            }
        }

        public float SymbolSize { get; set; }

        private void Show()
        {
            HostItem.Text = symbol == "" ? text : SymbolText(symbol);
        }

        private static string SymbolText(string symbol)
        {
            switch (symbol)
            {
                case "\uF048": return "|<";
                case "\uF0D9": return "<";
                case "\uF0DA": return ">";
                case "\uF051": return ">|";
                default: return symbol;
            }
        }
    }

    /// <summary>Combo box on a Bar. Text is the selected entry's text (ComboItem.Text).</summary>
    public class ComboBoxItem : BaseItem
    {
        private string lastText = "";

        public ComboBoxItem() : base(new ToolStripComboBox())
        {
            Host.DropDownStyle = ComboBoxStyle.DropDownList;
            Host.TextChanged += delegate { OnTextChanged(); };
            Host.SelectedIndexChanged += delegate { OnTextChanged(); };
        }

        private ToolStripComboBox Host
        {
            get { return (ToolStripComboBox)HostItem; }
        }

        /// <summary>Raised when Text changes, e.g. when another entry is selected.</summary>
        public event EventHandler TextChanged;

        public ComboBox.ObjectCollection Items
        {
            get { return Host.Items; }
        }

        public int SelectedIndex
        {
            get { return Host.SelectedIndex; }
            set { Host.SelectedIndex = value; }
        }

        public override string Text
        {
            get { return Host.SelectedItem != null ? Host.ComboBox.GetItemText(Host.SelectedItem) : Host.Text; }
            set { Host.Text = value; }
        }

        public int DropDownHeight
        {
            get { return Host.DropDownHeight; }
            set { Host.DropDownHeight = value; }
        }

        public int ItemHeight
        {
            get { return Host.ComboBox.ItemHeight; }
            set { Host.ComboBox.ItemHeight = value; }
        }

        private void OnTextChanged()
        {
            string text = Text ?? "";
            if (text == lastText) return;
            lastText = text;
            EventHandler handler = TextChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>Text box on a Bar; KeyDown comes from its text box with this item as sender.</summary>
    public class TextBoxItem : BaseItem
    {
        public TextBoxItem() : base(new FixedWidthTextBox())
        {
            ((ToolStripTextBox)HostItem).KeyDown += delegate(object sender, KeyEventArgs e)
            {
                KeyEventHandler handler = KeyDown;
                if (handler != null) handler(this, e);
            };
        }

        public event KeyEventHandler KeyDown;

        public int TextBoxWidth
        {
            get { return ((FixedWidthTextBox)HostItem).BoxWidth; }
            set
            {
                ((FixedWidthTextBox)HostItem).BoxWidth = value;
                HostItem.Width = value;
            }
        }

        /// <summary>Colour of the empty-box hint in the real suite; not drawn here.</summary>
        public Color WatermarkColor { get; set; }

        /// <summary>
        /// ToolStripTextBox that keeps the asked width (Mono's strip layout otherwise sizes a
        /// text box to its text).
        /// </summary>
        private class FixedWidthTextBox : ToolStripTextBox
        {
            public int BoxWidth = 100;

            public override Size GetPreferredSize(Size constrainingSize)
            {
                return new Size(BoxWidth, base.GetPreferredSize(constrainingSize).Height);
            }
        }
    }
}
