using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	/// <summary>
	/// Provides an attached behavior that binds a <see cref="Button" /> to a <see cref="MenuItem" /> element,
	/// such that clicking the <see cref="Button" /> opens the context menu.
	/// </summary>
	public static class ButtonMenu
	{
		#region Attached dependency properties

		/// <summary>
		/// Implements the <see cref="MenuToOpenProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuToOpenProperty = DependencyProperty.RegisterAttached(
			"MenuToOpen", typeof(MenuItem), typeof(ButtonMenu),
			new FrameworkPropertyMetadata(null, OnMenuToOpenChanged));


		/// <summary>
		/// Gets the <see cref="MenuItem" /> to open upon clicking the host button.
		/// </summary>
		public static MenuItem GetMenuToOpen(DependencyObject button)
		{
			return (MenuItem)button.GetValue(MenuToOpenProperty);
		}

		/// <summary>
		/// Sets the <see cref="MenuItem" /> to open upon clicking the host button.
		/// </summary>
		public static void SetMenuToOpen(DependencyObject button, DependencyObject menuItem)
		{
			// SetValue accepts only a MenuItem or null here, despite the wider parameter type; any
			// other value throws.
			button.SetValue(MenuToOpenProperty, menuItem);
		}
		#endregion Attached dependency properties

		#region Static helper methods

		/// <summary>
		/// Called when the value of the <see cref="MenuToOpenProperty" /> dependency property is changed on a
		/// <see cref="DependencyObject" />.
		/// </summary>
		/// <param name="d">The <see cref="DependencyObject" /> instance.</param>
		/// <param name="e">The event data.</param>
		static void OnMenuToOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var button = d as Button;
			if (button == null)
				return;

			// Clearing the property, or setting it on an element that is not a Button, attaches
			// nothing.
			var menuItem = e.NewValue as MenuItem;
			if (menuItem == null)
				return;

			// The context keeps both ends, so a click opens this menu and closing the menu returns
			// focus to this button.
			var context = new ButtonMenuContext(menuItem, button);

			button.Click += context.OnClick;
			menuItem.SubmenuClosed += context.OnSubmenuClosed;
		}
		#endregion Static helper methods

		#region Types

		/// <summary>
		/// Implements the menu handling logic for a <see cref="MenuItem" />.
		/// </summary>
		class ButtonMenuContext
		{
			#region Fields

			readonly MenuItem _menuItem;
			readonly Button _button;

			#endregion Fields

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="ButtonMenuContext" /> class.
			/// </summary>
			public ButtonMenuContext(MenuItem menuItem, Button button)
			{
				_menuItem = menuItem;
				_button = button;
			}
			#endregion Constructors

			#region Methods

			/// <summary>
			/// Handles a click on the host <see cref="Button" />.
			/// </summary>
			public void OnClick(object sender, RoutedEventArgs e)
			{
				// An empty menu is never opened.
				if (_menuItem == null || _menuItem.Items.Count == 0)
					return;

				_menuItem.IsSubmenuOpen = true;
				// Focus moves to the first enabled item so keyboard navigation starts inside the
				// open menu. Every item must be a FrameworkElement or the cast throws.
				_menuItem.Items.Cast<FrameworkElement>().FirstOrDefault(x => x.IsEnabled)?.Focus();
			}

			/// <summary>
			/// Handles <see cref="MenuItem.SubmenuClosed" /> event.
			/// </summary>
			public void OnSubmenuClosed(object sender, RoutedEventArgs e)
			{
				// Focus returns to the button however the menu was closed.
				_button?.Focus();
			}
			#endregion Methods
		}
		#endregion Types
	}
}
