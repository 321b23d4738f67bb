// Stand-in for Xceed's Extended WPF Toolkit (Xceed.Wpf.Toolkit), which no package registry serves
// here: only the members the application uses. DateTimeUpDown is a text box that holds a date and
// time in Value: typing a date that parses sets Value, and a Value set from code or a binding is
// shown in the text box; the Up and Down keys move the value by a day. DateTimePicker is the same
// control (the toolkit's adds a drop-down calendar). The XAML namespace is the toolkit's own.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class DateTimeUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimeUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        private bool isSyncing;

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateTimeUpDown control = (DateTimeUpDown)d;
            if (control.isSyncing)
                return;
            control.isSyncing = true;
            DateTime? value = (DateTime?)e.NewValue;
            control.Text = value.HasValue ? value.Value.ToString("G", CultureInfo.CurrentCulture) : String.Empty;
            control.isSyncing = false;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (isSyncing)
                return;
            DateTime parsed;
            isSyncing = true;
            if (String.IsNullOrWhiteSpace(Text))
                Value = null;
            else if (DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
                Value = parsed;
            isSyncing = false;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if ((e.Key == Key.Up || e.Key == Key.Down) && Value.HasValue)
            {
                Value = Value.Value.AddDays(e.Key == Key.Up ? 1 : -1);
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }
    }

    public class DateTimePicker : DateTimeUpDown
    {
    }
}
