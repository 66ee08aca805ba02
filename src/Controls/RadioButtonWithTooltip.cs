/*
 * Adds an attached string property that gives a radio button a tooltip shown while the button has
 * keyboard focus. Setting the property builds a tooltip placed below the button and offset by 10.
 * It also subscribes a small context object that opens the tooltip on focus and closes it on focus
 * loss or any left mouse press or release.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    public static class RadioButtonWithTooltip
    {
        //tooltip attacher
        #region Tooltip attacher property
        public static readonly DependencyProperty ShowTooltipOnFocusProperty =
            System.Windows.DependencyProperty.RegisterAttached(
                "ShowTooltipOnFocus",
                typeof(string),
                typeof(RadioButtonWithTooltip),
                new FrameworkPropertyMetadata(null, OnShowTooltipOnFocusChanged));

        public static string GetShowTooltipOnFocus(DependencyObject button)
        {
            return (string)button.GetValue(ShowTooltipOnFocusProperty);
        }
        public static void SetShowTooltipOnFocus(DependencyObject button, string val)
        {
            button.SetValue(ShowTooltipOnFocusProperty, val);
        }
        #endregion

        #region private event handler
        private static void OnShowTooltipOnFocusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws if the property is attached to anything other than a RadioButton.
            RadioButton button = (RadioButton)d;
            if (button == null)
                return;

            // Each change of the value creates a new tooltip and subscribes another context, and
            // every context reads the button's current ToolTip, so all of them act on the newest
            // one.
            button.ToolTip = new ToolTip()
            {
                Content = e.NewValue
            };
            ToolTip myToolTip = (ToolTip)button.ToolTip;
            myToolTip.PlacementTarget = button;
            myToolTip.Placement = PlacementMode.Bottom;
            ToolTipService.SetVerticalOffset(myToolTip, 10);
            ButtonTooltipContext context = new ButtonTooltipContext(button);
            button.GotFocus += context.ShowTooltip;
            button.LostFocus += context.HideTooltip;
            button.PreviewMouseLeftButtonUp += context.HideTooltip;
            button.PreviewMouseLeftButtonDown += context.HideTooltip;
        }
        #endregion

        private class ButtonTooltipContext
        {
            private readonly RadioButton _button;
            public ButtonTooltipContext(RadioButton button)
            {
                _button = button;
            }
            private void SetTooltipOpen(bool isOpen)
            {
                // The as cast leaves things untouched if ToolTip now holds something other than a
                // ToolTip.
                var myToolTip = _button.ToolTip as ToolTip;
                if (myToolTip != null) 
                    myToolTip.IsOpen = isOpen;
            }
            
            //event handlers
            public void ShowTooltip(object sender, RoutedEventArgs e)
            {
                // Skips opening while the button is pressed, so focus gained by a mouse press does
                // not pop the tooltip.
                if (!_button.IsPressed)
                {
                    SetTooltipOpen(true);
                }
            }
            public void HideTooltip(object sender, RoutedEventArgs e)
            {
                SetTooltipOpen(false);
            }
        }
    }
}
