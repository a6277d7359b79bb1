/*
 * A date field made of a templated text box and a drop-down calendar, with Value as its bindable
 * date. OnApplyTemplate looks up the template parts. Typed text reaches Value only through
 * CommitText, which runs on Enter, when the text box loses focus, or when the drop-down opens.
 * Every change of Value rewrites the text box from Text. F4 or Alt+Down toggles IsDropDownOpen. A
 * change of the calendar selection while it is open closes it and focuses the text box, and losing
 * focus to outside the control also closes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Campo data: una casella di testo per la data e un calendario a comparsa.
    /// Value e' la data scelta (null se vuota); Text e' la data come la mostra la casella.
    /// Aspetto in Themes/Generic.xaml (PART_TextBox, PART_Popup, PART_Calendar).
    /// </summary>
    public class DatePicker : Control
    {
        /// <summary>
        /// Value binds two-way by default, so a binding on it gets the committed date back without
        /// setting a mode.
        /// </summary>
        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty IsDropDownOpenProperty;
        /// <summary>
        /// A bubbling routed event, so a parent element can handle invalid entries for every
        /// DatePicker inside it.
        /// </summary>
        public static readonly RoutedEvent InvalidEntryEvent;

        /// <summary>
        /// One shared converter for all instances; it formats Value into Text and parses typed text
        /// back, both with the current culture.
        /// </summary>
        private static readonly DateTimeValueConverter converter = new DateTimeValueConverter();

        /// <summary>
        /// Template parts: they are null before OnApplyTemplate or when the template lacks them, so
        /// every handler checks them first.
        /// </summary>
        private TextBox textBox;
        private Calendar calendar;

        static DatePicker()
        {
            ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(DatePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));
            IsDropDownOpenProperty = DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(DatePicker),
                new FrameworkPropertyMetadata(BooleanBoxes.FalseBox, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsDropDownOpenChanged));
            InvalidEntryEvent = EventManager.RegisterRoutedEvent("InvalidEntry", RoutingStrategy.Bubble,
                typeof(InvalidEntryEventHandler), typeof(DatePicker));
            // WPF looks up the default style keyed by the DatePicker type; without this override
            // the control would take the base Control style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DatePicker), new FrameworkPropertyMetadata(typeof(DatePicker)));
        }

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, BooleanBoxes.Box(value)); }
        }

        /// <summary>La data nel formato breve della cultura corrente, vuota se Value e' null.</summary>
        public string Text
        {
            get { return (string)converter.Convert(Value, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture); }
        }

        /// <summary>Il testo scritto nella casella non e' una data: Value resta com'era.</summary>
        public event InvalidEntryEventHandler InvalidEntry
        {
            add { AddHandler(InvalidEntryEvent, value); }
            remove { RemoveHandler(InvalidEntryEvent, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A template can be applied more than once, so the old parts are unhooked first;
            // otherwise their handlers would still call into this picker.
            if (textBox != null)
            {
                textBox.LostKeyboardFocus -= TextBox_LostKeyboardFocus;
                textBox.KeyDown -= TextBox_KeyDown;
            }
            if (calendar != null)
            {
                calendar.SelectedDatesChanged -= Calendar_SelectedDatesChanged;
            }
            textBox = GetTemplateChild("PART_TextBox") as TextBox;
            calendar = GetTemplateChild("PART_Calendar") as Calendar;
            if (textBox != null)
            {
                // The new text box starts from the current Value, because OnValueChanged could not
                // update it while textBox was null.
                textBox.Text = Text;
                textBox.LostKeyboardFocus += TextBox_LostKeyboardFocus;
                textBox.KeyDown += TextBox_KeyDown;
            }
            if (calendar != null)
            {
                calendar.SelectedDatesChanged += Calendar_SelectedDatesChanged;
            }
        }

        /// <summary>
        /// Runs on every change of Value, whether it comes from CommitText, a binding or code, so
        /// the text box always shows the formatted date.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DatePicker picker = (DatePicker)d;
            if (picker.textBox != null)
            {
                picker.textBox.Text = picker.Text;
            }
        }

        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DatePicker picker = (DatePicker)d;
            // Without the calendar part the flag still changes but nothing is opened or focused.
            if (picker.calendar == null)
            {
                return;
            }
            if ((bool)e.NewValue)
            {
                // Pending typed text is committed first, so the calendar opens on the date just
                // typed and not on the old Value.
                picker.CommitText();
                // An empty Value opens the calendar on today's date.
                picker.calendar.DisplayDate = picker.Value ?? DateTime.Today;
                picker.calendar.Focus();
            }
            else if (Mouse.Captured is Visual && DatePickerHelper.IsDescendant(picker, (Visual)Mouse.Captured))
            {
                // il calendario tiene il mouse dopo il clic su un giorno
                Mouse.Capture(null);
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            // The drop-down is closed only when DatePickerHelper.IsDescendant says the new focus
            // is outside this control.
            if (IsDropDownOpen && !DatePickerHelper.IsDescendant(this, e.NewFocus as Visual))
            {
                IsDropDownOpen = false;
            }
        }

        private void Calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only an open drop-down reacts, so selection changes made while it is closed leave
            // focus where it is.
            if (IsDropDownOpen)
            {
                IsDropDownOpen = false;
                if (textBox != null)
                {
                    // Focus goes back to the text box so that typing keeps working in the field
                    // after a pick.
                    textBox.Focus();
                }
            }
        }

        private void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Leaving the text box commits, so a typed date reaches Value without pressing Enter.
            CommitText();
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                CommitText();
            }
            else if (e.Key == Key.F4 || (e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Alt))
            {
                // A toggle, so the same key also closes an open drop-down.
                IsDropDownOpen = !IsDropDownOpen;
                // Marked as handled so the key is not processed further by the text box or by
                // parent elements.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Porta in Value il testo della casella: vuoto da' null, una data la imposta, altro
        /// solleva InvalidEntry. La casella torna poi a mostrare Value.
        /// </summary>
        private void CommitText()
        {
            // Before the template is applied there is no text to commit.
            if (textBox == null)
            {
                return;
            }
            string entry = textBox.Text;
            // Blank or whitespace-only text clears the date to null rather than raising
            // InvalidEntry.
            if (entry.Trim().Length == 0)
            {
                Value = null;
            }
            else if (entry != Text)
            {
                // Reached only when the text differs from the formatted Value, so unchanged text
                // is never parsed again. A FormatException skips the assignment and Value keeps
                // its old date.
                try
                {
                    Value = (DateTime?)converter.ConvertBack(entry, typeof(DateTime?), null, System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    // The event args carry the rejected text, because the line after this one
                    // wipes it from the box.
                    RaiseEvent(new InvalidEntryEventArgs(InvalidEntryEvent, entry));
                }
            }
            // The box always ends up showing the formatted Value. Rejected text is replaced by the
            // previous date, and accepted text is reformatted.
            textBox.Text = Text;
        }
    }
}
