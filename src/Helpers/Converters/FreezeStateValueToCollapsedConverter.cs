/*
 * Turns a boolean into a WPF visibility for bindings: true collapses the bound element and false
 * leaves it visible.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace GenerativeDesign.Dynamo.Visualization.Helpers.Converters
{
    public class FreezeStateValueToCollapsedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is cast directly, so a null or non-boolean input throws instead of falling
            // back to a visibility.
            return ((bool) value) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
