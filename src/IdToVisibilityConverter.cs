/*
 * Shows an element only when the bound value's text equals the converter parameter's text.
 * Otherwise, including when either is null, it collapses the element.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Windows.Data;

namespace ValmeNia.Plugin
{
    public class IdToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
                return Visibility.Collapsed;

            // Comparing ToString results lets a numeric id match a XAML string parameter, such as
            // 3 against "3".
            return value.ToString() == parameter.ToString()
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
