using System.Windows;
using System.Windows.Data;
using System;
using System.Globalization;
using Obrotro.GroupPolicy.DataModel;


namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    ///  Converts a <see cref="State"/>to a visibility.
    /// </summary>
    public sealed class SettingStateToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        ///  Converts the value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Visibility.</returns>
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Only a non-null NotConfigured state collapses the element; null and every other state stay
            // visible. A non-null value that is not a State throws on the cast.
            return
                value != null &&
                (State)value == State.NotConfigured ?
                    Visibility.Collapsed :
                    Visibility.Visible;
        }

        /// <summary>
        ///  Converts back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Binding is one-way only.
            throw new NotImplementedException();
        }

        #endregion
    }
}
