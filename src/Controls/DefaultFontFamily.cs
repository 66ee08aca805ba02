using System.Windows.Media;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	/// <summary>
	/// The <see cref="DefaultFontFamily"/> represents the default font family in Windows.
	/// </summary>
	public sealed class DefaultFontFamily : FontFamily
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DefaultFontFamily"/> class.
		/// </summary>
		public DefaultFontFamily()
			:base(Properties.Resources.FontFamilyName)
		{
		}
		#endregion Constructors
	}
}
