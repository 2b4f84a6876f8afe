// Stand-in for the host client's data-bound controls (iMedica.Prm.Client.UI.BaseControls): plain WinForms controls
// that carry a ColumnName; PrmDOUserControl reads that column of its entity into them on load and writes it back on save.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Neo.Core;

namespace iMedica.Prm.Client.UI.BaseControls
{
    public enum InputDataFormattingType { None, Number, Numeric, NumericOnly, Money, Currency, Currency_8_2, Int32 }

    /// <summary>A control that PrmDOUserControl binds to a column of its entity.</summary>
    public interface IPrmBound
    {
        string ColumnName { get; }
        bool Required { get; }
        bool Modified { get; set; }
        object BoundValue { get; set; }
        string Caption { get; }
    }

    public class PrmLabel : Label { }

    public class PrmButton : Button
    {
        public PrmButton() { }
        public PrmButton(IContainer container) { container?.Add(this); }
        public string ToolTipText { get; set; }
    }

    public class PrmPanel : Panel
    {
        public PrmPanel() { }
        public PrmPanel(IContainer container) { container?.Add(this); }
    }

    public class PrmGroupBox : GroupBox
    {
        public PrmGroupBox() { }
        public PrmGroupBox(IContainer container) { container?.Add(this); }
    }

    public class PrmTextBox : TextBox, ISupportInitialize, IPrmBound
    {
        bool modified;
        public string ColumnName { get; set; }
        public string ControlContextKey { get; set; }
        public InputDataFormattingType InputDataFormatting { get; set; }
        public PrmLabel Label { get; set; }
        public string Mask { get; set; }
        public string OnEnterValue { get; set; }
        public bool Required { get; set; }
        public bool SaveWhenModified { get; set; }
        public string ToolTipText { get; set; }
        public new bool Modified { get => modified; set => modified = value; }
        public event EventHandler TextBoxChanged;
        public string Caption => Label?.Text ?? Name;

        protected override void OnTextChanged(EventArgs e)
        {
            modified = true;
            if (SaveWhenModified) PrmDOUserControl.WriteThrough(this);
            base.OnTextChanged(e);
            TextBoxChanged?.Invoke(this, e);
        }

        bool IsMoney => InputDataFormatting == InputDataFormattingType.Money || InputDataFormatting == InputDataFormattingType.Currency
            || InputDataFormatting == InputDataFormattingType.Currency_8_2;

        /// <summary>A number box takes only the digits of its kind of number, and one decimal point where it has decimals.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string point = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool decimals = InputDataFormatting != InputDataFormattingType.NumericOnly && InputDataFormatting != InputDataFormattingType.Int32;
            if (InputDataFormatting != InputDataFormattingType.None && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                && !(decimals && e.KeyChar.ToString() == point && !Text.Contains(point)))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        public object BoundValue
        {
            get
            {
                string text = Text.Trim();
                if (text.Length == 0) return null;
                if (IsMoney || InputDataFormatting == InputDataFormattingType.Number)
                    return decimal.Parse(text, NumberStyles.Currency, CultureInfo.CurrentCulture);
                return text;
            }
            set
            {
                Text = value == null ? "" : IsMoney ? Convert.ToDecimal(value).ToString("0.00", CultureInfo.CurrentCulture)
                    : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PrmCheckBox : CheckBox, IPrmBound
    {
        public string ColumnName { get; set; }
        public string ControlContextKey { get; set; }
        public object Actions { get; set; }
        public bool SaveWhenModified { get; set; }
        public string ToolTipText { get; set; }
        public bool Required => false;
        public bool Modified { get; set; }
        public string Caption => Text;
        public object BoundValue { get => Checked; set => Checked = value != null && Convert.ToBoolean(value); }

        protected override void OnCheckedChanged(EventArgs e)
        {
            Modified = true;
            if (SaveWhenModified) PrmDOUserControl.WriteThrough(this);
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>Bound radios stand for one value (ColumnValue) of their column: checked when the column holds it, and writing it when checked.</summary>
    public class PrmRadioButton : RadioButton, IPrmBound
    {
        public string ColumnName { get; set; }
        public object ColumnValue { get; set; }
        public string ControlContextKey { get; set; }
        public bool AutoUseParentDataObject { get; set; }
        public object Actions { get; set; }
        public string ToolTipText { get; set; }
        public bool Required => false;
        public bool Modified { get; set; }
        public string Caption => Text;

        public object BoundValue
        {
            get => ColumnValue;
            set => Checked = value != null && ColumnValue != null && Values.Equal(value, ColumnValue);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            Modified = true;
            base.OnCheckedChanged(e);
        }
    }

    public class PrmNumericUpDown : NumericUpDown, IPrmBound
    {
        public string ColumnName { get; set; }
        public string ControlContextKey { get; set; }
        public PrmLabel Label { get; set; }
        public bool Required { get; set; }
        public bool SaveWhenModified { get; set; }
        public bool AllowRollOver { get; set; }
        public bool IsZeroValidValue { get; set; }
        public bool Modified { get; set; }
        public string Caption => Label?.Text ?? Name;

        public object BoundValue
        {
            get => Value;
            set => Value = value == null ? Minimum : Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(value)));
        }

        protected override void OnValueChanged(EventArgs e)
        {
            Modified = true;
            if (SaveWhenModified) PrmDOUserControl.WriteThrough(this);
            base.OnValueChanged(e);
        }
    }

    /// <summary>A date typed as text in the current culture; blank is no date.</summary>
    public class FindDateBox : UserControl, IPrmBound
    {
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill };
        public FindDateBox()
        {
            Height = 21;
            Controls.Add(box);
            box.TextChanged += (s, e) =>
            {
                Modified = true;
                if (SaveWhenModified) PrmDOUserControl.WriteThrough(this);
                typed = !quiet;
                if (typed && DateTime.TryParseExact(box.Text, CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out _))
                    RaiseSelectionChanged();
            };
            box.Leave += (s, e) => { if (typed) RaiseSelectionChanged(); };
        }

        /// <summary>A typed date is selected once it is a whole date, or when the box is left.</summary>
        void RaiseSelectionChanged()
        {
            typed = false;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        bool typed;
        public string ColumnName { get; set; }
        public string ControlContextKey { get; set; }
        public PrmLabel Label { get; set; }
        public bool Required { get; set; }
        public bool SaveWhenModified { get; set; }
        public bool Modified { get; set; }
        public string Caption => Label?.Text ?? Name;
        public event EventHandler SelectionChanged;
        public override string Text { get => box.Text; set => box.Text = value; }

        /// <summary>A date set by code, not typed or picked: it raises no SelectionChanged.</summary>
        public DateTime? Value
        {
            get => DateTime.TryParse(box.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime d) ? d : (DateTime?)null;
            set
            {
                quiet = true;
                try { box.Text = value?.ToString("d", CultureInfo.CurrentCulture) ?? ""; }
                finally { quiet = false; }
            }
        }

        bool quiet;
        public DateTime DateTimeValue { get => Value ?? DateTime.MinValue; set => Value = value; }
        public DateTime? DateTimeValueNull => Value;
        public NeoDate Date { get => (NeoDate)Value; set => Value = value.IsNull ? (DateTime?)null : value.Value; }

        public object BoundValue { get => Value; set => Value = value == null ? (DateTime?)null : Convert.ToDateTime(value); }
    }

    public class PrmNote : UserControl, ISupportInitialize, IPrmBound
    {
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill, Multiline = true };
        public PrmNote()
        {
            Controls.Add(box);
            box.TextChanged += (s, e) => { Modified = true; };
        }
        public string ColumnName { get; set; }
        public string FindTableName { get; set; }
        public string Label { get; set; }
        public string LoginName { get; set; }
        public string NoteType { get; set; }
        public bool AllowModifiedEvent { get; set; }
        public bool Required { get; set; }
        public bool Modified { get; set; }
        public string Caption => Label ?? Name;
        public override string Text { get => box.Text; set => box.Text = value; }
        public object BoundValue { get => box.Text.Length == 0 ? null : box.Text; set => box.Text = value as string ?? ""; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
