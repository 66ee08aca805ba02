namespace Obrotro.Console.CommonControls.IconConverter.Controls
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;

	/// <summary>
	/// Shows the icon for <see cref="ImageId"/>. No icon art ships, so any id shows a blank 16x16 placeholder;
	/// a null id shows nothing.
	/// </summary>
	public class WpfIconImageControl : Image
	{
		public static readonly DependencyProperty ImageIdProperty = DependencyProperty.Register(
			nameof(ImageId), typeof(object), typeof(WpfIconImageControl), new PropertyMetadata(null, (d, e) =>
			{
				const int Size = 16;
				((Image) d).Source = e.NewValue == null
					? null
					: BitmapSource.Create(Size, Size, 96, 96, PixelFormats.Bgra32, null, new byte[Size * Size * 4], Size * 4);
			}));

		public object ImageId
		{
			get { return GetValue(ImageIdProperty); }
			set { SetValue(ImageIdProperty, value); }
		}
	}
}
