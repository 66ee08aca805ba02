using System.ComponentModel;
using System.Windows.Data;
using Obrotro.GroupPolicy.Utilities;
using System;
using System.Globalization;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    ///  Converts a <see cref="Phase"/>to localized computer or user type.
    /// </summary>
    public sealed class PhaseToLocalizedStringConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        ///  Converts the value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Localized string.</returns>
        public object Convert(object value, Type targetType, 
            object parameter, CultureInfo culture)
        {
            // Accepts a boxed Phase directly; anything else, such as a string from XAML, goes
            // through the type converter, which throws when the value cannot be converted.
            Nullable<Phase> phase = value as Nullable<Phase>;
            if (phase == null)
            {
                phase = (Phase)TypeDescriptor.GetConverter(
                    typeof(Phase)).ConvertFrom(value);
            }
            // Only Computer and ForestComputer map to the computer label; every other phase,
            // including any added later, is shown as user.
            if (phase.Value != Phase.Computer && 
                phase.Value != Phase.ForestComputer)
            {
                return Properties.Resources.Templates_UserType;
            }
            return Properties.Resources.Templates_ComputerType;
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
