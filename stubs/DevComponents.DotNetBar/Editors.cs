// Stand-in for the DevComponents DotNetBar UI suite (commercial, not served by NuGet).
// Written only from this project's callers: the combo item and the date box of
// DevComponents.Editors, built on plain WinForms.

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>An entry of a combo box; it shows (and converts to) its Text.</summary>
    public class ComboItem
    {
        public string Text { get; set; } = "";

        public override string ToString()
        {
            return Text ?? "";
        }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    /// <summary>
    /// Date box on a DateTimePicker. It starts with no date: its check box must be ticked to
    /// give it one, and until then Text is "" (the forms skip their date filter on an empty
    /// Text). With a date, Text is Value written in Format: Short and Long use the current
    /// culture's short and long date patterns, Custom uses CustomFormat.
    /// </summary>
    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        private eDateTimePickerFormat format = eDateTimePickerFormat.Short;

        public DateTimeInput()
        {
            ShowCheckBox = true;
            Checked = false;
            base.Format = DateTimePickerFormat.Short;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public MonthCalendarSettings MonthCalendar { get; } = new MonthCalendarSettings();
        public eDotNetBarStyle Style { get; set; }
        public bool IsPopupCalendarOpen { get; set; }

        public new eDateTimePickerFormat Format
        {
            get { return format; }
            set
            {
                format = value;
                base.Format = value == eDateTimePickerFormat.Long ? DateTimePickerFormat.Long
                    : value == eDateTimePickerFormat.Custom ? DateTimePickerFormat.Custom
                    : DateTimePickerFormat.Short;
            }
        }

        public override string Text
        {
            get
            {
                if (!Checked) return "";
                switch (format)
                {
                    case eDateTimePickerFormat.Long:
                        return Value.ToLongDateString();
                    case eDateTimePickerFormat.Custom:
                        return string.IsNullOrEmpty(CustomFormat) ? Value.ToShortDateString() : Value.ToString(CustomFormat);
                    default:
                        return Value.ToShortDateString();
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    Checked = false;
                    return;
                }
                Value = DateTime.Parse(value);
                Checked = true;
            }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}
