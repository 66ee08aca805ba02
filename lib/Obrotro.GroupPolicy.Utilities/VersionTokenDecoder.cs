/*
 * Builds one Product per catalogue ShortName, each holding a ProductVersion per catalogue entry,
 * and marks a version visible when it matches the token passed to the constructor. Each
 * ProductVersion keeps a reference to the decoder, so changing its IsSelected raises the decoder's
 * PropertyChanged for SupportedVersions. SupportedVersions is rebuilt from the current selection
 * on every read.
 */
namespace Obrotro.GroupPolicy.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;

	/// <summary>
	/// The products and versions a product selector shows, with the versions the user selected.
	/// </summary>
	public sealed class VersionTokenDecoder : INotifyPropertyChanged
	{
		/// <summary>
		/// Builds the catalogue; a version is visible when <paramref name="visibleVersions"/> (e.g. <c>P=*;S=AD</c>)
		/// names it, a product when it has a visible version.
		/// </summary>
		public VersionTokenDecoder(string visibleVersions)
		{
			// Parse throws ArgumentNullException for null text and FormatException for malformed
			// text, so a bad token stops construction.
			var visible = VersionToken.Parse(visibleVersions);

			// GroupBy keeps the order of first appearance, so products and their versions follow
			// catalogue order. Each product takes the DisplayName of its first entry.
			Products = new ReadOnlyCollection<Product>(VersionCatalogue.Entries
				.GroupBy(e => e.ShortName)
				.Select(g => new Product(this, g.Key, g.First().DisplayName, g, visible))
				.ToArray());
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public IEnumerable<Product> Products { get; }

		/// <summary>
		/// The selected visible versions, or every visible version when none is selected.
		/// </summary>
		public VersionToken SupportedVersions
		{
			get
			{
				var visible = VisibleVersions().ToList();
				var selected = visible.Where(v => v.IsSelected).ToList();
				// An empty selection falls back to every visible version, so the token is empty
				// only when nothing is visible.
				var chosen = (selected.Count == 0) ? visible : selected;

				// Each chosen version becomes a name:version item, so selecting only Desktops 7.5
				// yields P=XD;S=XD:7.5.
				return new VersionToken(
					chosen.Select(v => v.Product.ShortName).Distinct(),
					chosen.Select(v => v.Product.ShortName + ":" + v.DisplayVersion));
			}
		}

		public static VersionToken CreateFromString(string text)
		{
			return VersionToken.Parse(text);
		}

		public int CountOfVisibleVersions()
		{
			return VisibleVersions().Count();
		}

		private IEnumerable<ProductVersion> VisibleVersions()
		{
			return Products.Where(p => p.IsVisible).SelectMany(p => p.ProductVersions).Where(v => v.IsVisible);
		}

		private void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}

		public sealed class Product
		{
			internal Product(VersionTokenDecoder decoder, string shortName, string displayName, IEnumerable<VersionCatalogue.Entry> entries, VersionToken visible)
			{
				ShortName = shortName;
				DisplayName = displayName;
				ProductVersions = new ReadOnlyCollection<ProductVersion>(entries
					.Select(e => new ProductVersion(decoder, this, e.DisplayVersion, visible))
					.ToArray());
				IsVisible = ProductVersions.Any(v => v.IsVisible);
			}

			public bool IsVisible { get; }

			public string DisplayName { get; }

			public string ShortName { get; }

			public IEnumerable<ProductVersion> ProductVersions { get; }
		}

		public sealed class ProductVersion
		{
			private readonly VersionTokenDecoder _decoder;
			private bool _isSelected;

			internal ProductVersion(VersionTokenDecoder decoder, Product product, string displayVersion, VersionToken visible)
			{
				_decoder = decoder;
				Product = product;
				DisplayVersion = displayVersion;
				// Builds a one-term token such as P=XD;S=7.5 and matches it against the visible
				// token. With P=*;S=AD, XD 7.5 is visible because its catalogue entry lists the AD
				// series.
				IsVisible = new VersionToken(new[] { product.ShortName }, new[] { displayVersion }).Match(visible);
			}

			public bool IsVisible { get; }

			/// <summary>
			/// Changing it raises the decoder's PropertyChanged for <see cref="VersionTokenDecoder.SupportedVersions"/>.
			/// </summary>
			public bool IsSelected
			{
				get { return _isSelected; }
				set
				{
					// Setting the value it already holds returns early and raises no notification.
					if (_isSelected == value)
					{
						return;
					}

					_isSelected = value;
					_decoder.OnPropertyChanged(nameof(VersionTokenDecoder.SupportedVersions));
				}
			}

			public string DisplayVersion { get; }

			public Product Product { get; }
		}
	}
}
