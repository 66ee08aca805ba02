using System.Windows;
using System.Windows.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    ///  Style selector for <see cref="CategoryItem"/>.
    /// </summary>
    public sealed class PolicyDetailsCategoryItemStyleSelector : StyleSelector
    {
        #region Properties

        /// <summary>
        /// Gets or sets the default style for the category.
        /// </summary>
        /// <value>The default style.</value>
        public Style DefaultStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the style for the separator.
        /// </summary>
        /// <value>The separator style.</value>
        public Style SeparatorStyle
        {
            get;
            set;
        }
        #endregion

        #region Overrides

        /// <summary>
        ///  Returns a style for the given items.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="container">The container.</param>
        /// <returns>Style for the item container.</returns>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            // Items that do not expose a category identity get no style, so the container falls
            // back to its default style.
            ICategoryViewModelIdentity vm = item as ICategoryViewModelIdentity;
            if (vm == null)
            {
                return null;
            }
            // Separator rows get their own style; every other category type shares DefaultStyle.
            // Either property may be unset, in which case null is returned the same way.
            if (vm.CategoryType == CategoryType.Separator)
            {
                return SeparatorStyle;
            }
            return DefaultStyle;
        }
        #endregion
        
    }
}
