/*
 * Shows a boolean binding value as the localized true or false resource text; converting back is
 * not supported.
 */
using System;
using System.ComponentModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	/// <summary>
	/// A WPF IValueConverter implementation that converts boolean values to localized strings.
	/// </summary>
	public sealed class BooleanToLocalizedStringConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Non-bool values go through the bool type converter, so a string such as "false" also
			// converts.
			var b = value as bool? ?? (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFrom(value);

			if (!b)
				return Properties.Resources.Main_False;

			return Properties.Resources.Main_True;
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
