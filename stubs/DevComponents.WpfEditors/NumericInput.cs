// Stand-in for the DevComponents.WpfEditors numeric inputs, which no package registry serves:
// a text box holding a number, with only the members that M4Config's editors call.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// A typed number is parsed and, when it lies within MinValue..MaxValue, becomes Value; on
    /// leaving the box or Enter it is kept within the range. Every change of Value raises
    /// ValueChanged; setting Value shows it.
    /// </summary>
    public abstract class NumericInput<T> : TextBox where T : struct, IComparable<T>
    {
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NumericInput<T>));

        private T? value;

        protected NumericInput(T minValue, T maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public event RoutedEventHandler ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public T MinValue { get; set; }

        public T MaxValue { get; set; }

        public T? Value
        {
            get { return value; }
            set
            {
                if (!Nullable.Equals(this.value, value))
                {
                    this.value = value;
                    RaiseEvent(new RoutedEventArgs(ValueChangedEvent, this));
                }
                string text = value.HasValue ? Format(value.Value) : string.Empty;
                if (Text != text)
                {
                    Text = text;
                }
            }
        }

        public void FocusInput()
        {
            Focus();
            SelectAll();
        }

        protected abstract bool TryParse(string text, out T result);

        protected abstract string Format(T number);

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            T typed;
            if (TryParse(Text, out typed) && typed.CompareTo(MinValue) >= 0 && typed.CompareTo(MaxValue) <= 0
                && !Nullable.Equals(value, typed))
            {
                value = typed;
                RaiseEvent(new RoutedEventArgs(ValueChangedEvent, this));
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            Commit();
            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Commit();
            }
            base.OnKeyDown(e);
        }

        private void Commit()
        {
            T typed;
            if (TryParse(Text, out typed))
            {
                Value = typed.CompareTo(MinValue) < 0 ? MinValue : typed.CompareTo(MaxValue) > 0 ? MaxValue : typed;
            }
            else
            {
                Value = value;
            }
        }
    }

    public class IntegerInput : NumericInput<int>
    {
        public IntegerInput()
            : base(int.MinValue, int.MaxValue)
        {
        }

        protected override bool TryParse(string text, out int result)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out result);
        }

        protected override string Format(int number)
        {
            return number.ToString(CultureInfo.CurrentCulture);
        }
    }

    public class DoubleInput : NumericInput<double>
    {
        public DoubleInput()
            : base(double.MinValue, double.MaxValue)
        {
        }

        protected override bool TryParse(string text, out double result)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out result);
        }

        protected override string Format(double number)
        {
            return number.ToString(CultureInfo.CurrentCulture);
        }
    }
}
