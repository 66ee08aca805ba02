using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using Obrotro.Console.Common;
using Obrotro.GroupPolicy.Utilities;
using Log = Obrotro.GroupPolicy.Utilities.TraceSupport;
using Res = Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// This presents the model for the product selector.
    /// It handles the update process when the version token that it is being bound to is changed.
    /// </summary>
    public sealed class ProductSelectorViewModel : INotifyPropertyChanged
    {
        public ProductSelectorViewModel(VersionTokenDecoder decoder)
        {
            Log.Tracer.TraceInformation("ProductSelectorViewModel.cs-18");

            PropertyBag = new PropertyBag();
            // Bag changes are routed through OnPropertyChanged so that closing the drop down also
            // resets the selection.
            PropertyBag.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);

            Decoder = decoder;
            Decoder.PropertyChanged += DecoderPropertyChanged;

            // ToArray fixes one set of item instances. Enumerating the lazy iterator again would
            // build new items, so descriptions and checks would land on copies that are never
            // shown.
            Items = CreateItems(decoder).ToArray();
            // The selector is shown only when there are at least two visible versions to choose
            // between.
            IsVisible = (decoder.CountOfVisibleVersions() > 1);
            SelectedItem = Items.FirstOrDefault();

            // This DispatcherTimer overload starts the timer, so one extra Update runs half a
            // second after construction unless a decoder change restarts the timer first. The
            // timer belongs to the dispatcher of the constructing thread.
            Timer = new DispatcherTimer(TimeSpan.FromSeconds(0.5), DispatcherPriority.Normal, (s, e) => TimerCallback(), Dispatcher.CurrentDispatcher);
            // The description and VersionToken are filled in immediately rather than after the
            // first tick.
            Update();
        }

        /// <summary>
        /// The items displayed in the product selector.
        /// </summary>
        public IEnumerable<ProductSelectorItemViewModel> Items { get; }

        /// <summary>
        /// The item that is selected within the enumerable of items.
        /// </summary>
        public ProductSelectorItemViewModel SelectedItem
        {
            get { return PropertyBag.Get<ProductSelectorItemViewModel>(); }
            set { PropertyBag.Set<ProductSelectorItemViewModel>(value); }
        }

        /// <summary>
        /// Is the drop down open or not?
        /// Can bind this to controlls to display the UX contained within.
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return PropertyBag.Get<bool>(); }
            set { PropertyBag.Set<bool>(value); }
        }

        /// <summary>
        /// There is logic in the UX to avoid showing this if it is not worth doing so.
        /// </summary>
        public bool IsVisible { get; private set; }

        /// <summary>
        /// The text that is displayed inside the drop down when collapsed.
        /// </summary>
        public string SelectedDescription
        {
            get { return PropertyBag.Get<string>(); }
            private set { PropertyBag.Set<string>(value); }
        }

        /// <summary>
        /// The input object that drives the state of this.
        /// The product selector updates the token when the state is changed.
        /// </summary>
        public VersionTokenDecoder Decoder { get; }

        /// <summary>
        /// The version token that driver the state of this.
        /// It is updated when the summary computation runs.
        /// </summary>
        public VersionToken VersionToken
        {
            get { return PropertyBag.Get<VersionToken>(); }
            private set
            {
                PropertyBag.Set<VersionToken>(value); 
                // This is raised directly in addition to whatever the bag reports, so every
                // assignment notifies listeners of VersionToken.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(VersionToken)));
            }
        }
        
        /// <summary>
        /// A utility that just parses the incoming decoder in order to populate the items.
        /// </summary>
        private IEnumerable<ProductSelectorItemViewModel> CreateItems(VersionTokenDecoder decoder)
        {
            Log.Tracer.TraceInformation("ProductSelectorViewModel.cs-66");

            // Each visible product header is followed by its visible versions, which are indented.
            // A hidden product is skipped along with all its versions, even visible ones.
            foreach (var product in decoder.Products.Where(x => x.IsVisible))
            {
                // Checking any item, header or version, recomputes the summary immediately through
                // UpdateDescription.
                yield return new ProductSelectorItemViewModel(UpdateDescription)
                {
                    Text = product.DisplayName,
                    IsIndented = false,
                    Token = product
                };

                foreach (var version in product.ProductVersions.Where(x => x.IsVisible))
                {
                    yield return new ProductSelectorItemViewModel(UpdateDescription)
                    {
                        Text = version.DisplayVersion,
                        IsIndented = true,
                        Token = version
                    };
                }
            }
        }

        /// <summary>
        /// The property bag that is used to store the properties of myself.
        /// </summary>
        private PropertyBag PropertyBag { get; }
        
        /// <summary>
        /// Triggers upon any property changed event from the decoder item.
        /// If we find the supported version has changed, then use the timer to trigger re-updates.
        /// </summary>

        private void DecoderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SupportedVersions changes matter; other decoder properties are ignored.
            if (e.PropertyName != nameof(VersionTokenDecoder.SupportedVersions))
            {
                return;
            }

            // Stop then Start restarts the half-second interval. VersionToken is published only
            // after changes pause, while the description below updates on every change.
            Timer.Stop();
            Timer.Start();
            UpdateDescription();            
        }
        
        /// <summary>
        /// Our timer display.
        /// Upon initialization and everytime something changes, we reset the timer
        ///
        /// That way, if the callback runs prior to reset, we know that nothing changed for a while.
        /// </summary>
        private DispatcherTimer Timer { get; }

        /// <summary>
        /// Tells the timer to stop until we got another event.
        /// </summary>
        private void TimerCallback()
        {
            // Stopping makes each start fire once; the next decoder change starts it again.
            Timer.Stop();
            Update();
        }
        
        /// <summary>
        /// Our common wrapper to update that tells all members to refresh themselves.
        /// </summary>
        private void Update()
        {
            UpdateDescription();
            VersionToken = Decoder.SupportedVersions;
        }

        /// <summary>
        /// Computes the brief description of the control from the product display name and version(s).
        /// </summary>
        private void UpdateDescription()
        {
            var description = CreateDescription();

            foreach (var item in Items)
            {
                item.SelectedDescription = description;
            }

            SelectedDescription = description;
        }

        private string CreateDescription()
        {
            Log.Tracer.TraceInformation("ProductSelectorViewModel.cs-126");

            // Only selected, visible versions of visible products count. Selections under hidden
            // products are ignored.
            var versions = Decoder.Products
                .Where(p => p.IsVisible)
                .SelectMany(p => p.ProductVersions)
                .Where(v => (v.IsVisible && v.IsSelected))
                .ToList();

            var count = versions.Count;
            if (count == 0)
            {
                return Res.PolicyDetails_ProductSelector_None;
            }

            if (count == 1)
            {
                var version = versions.First();
                return Res.PolicyDetails_ProductSelector_SingleProductSingleVersion(version.Product.DisplayName, version.DisplayVersion);
            }

            // Products are told apart by ShortName, ignoring case. The display name comes from the
            // first matching version.
            var singleProduct = versions.Select(v => v.Product.ShortName).Distinct(StringComparer.OrdinalIgnoreCase).Count() == 1;
            // Example: two visible products with 2 and 3 visible versions give 5. All 5 selected
            // yields All. If only one product is visible, selecting all of its versions yields
            // that product's all-versions text instead.
            if (count == Decoder.CountOfVisibleVersions())
            {
                if (!singleProduct)
                {
                    return Res.PolicyDetails_ProductSelector_All;
                }

                return Res.PolicyDetails_ProductSelector_SingleProductAllVersions(versions.First().Product.DisplayName);
            }

            if (!singleProduct)
            {
                return Res.PolicyDetails_ProductSelector_Multiple;
            }

            // With one product and fewer than the overall total, compare against that product's
            // own visible versions. For example, 2 of 4 gives multiple versions and 4 of 4 gives
            // all versions.
            var product = versions.First().Product;
            var productVersionCount = product.ProductVersions.Count(v => v.IsVisible);

            if (count != productVersionCount)
            {
                return Res.PolicyDetails_ProductSelector_SingleProductMultipleVersions(product.DisplayName);
            }

            return Res.PolicyDetails_ProductSelector_SingleProductAllVersions(product.DisplayName);
        }

        /// <summary>
        /// Property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Our own local event raising handler.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            // Closing the drop down always returns the selection to the first item, or null when
            // there are no items.
            if((name == nameof(IsDropDownOpen)) && !IsDropDownOpen)
            {
                SelectedItem = Items.FirstOrDefault();
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// An embedded class that represents an item in the list.
        /// These items are what user sees as available in the list - aka this is the per item model.
        /// </summary>
        public sealed class ProductSelectorItemViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// changedAction must not be null; it is called without a check whenever the bag
            /// reports IsChecked changed.
            /// </summary>
            public ProductSelectorItemViewModel(Action changedAction)
            {                
                PropertyBag = new PropertyBag();
                PropertyBag.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);

                ChangedAction = changedAction;
            }

            /// <summary>
            /// The display label
            /// </summary>
            public string Text
            {
                get { return PropertyBag.Get<string>(); }
                set { PropertyBag.Set<string>(value); }
            }

            /// <summary>
            /// Checked or not
            /// </summary>
            public bool IsChecked
            {
                get { return PropertyBag.Get<bool>(); }
                set { PropertyBag.Set<bool>(value); }
            }

            /// <summary>
            /// Description text we want to show inside the control when it is closed and collapsed.
            /// Intent is to call up to parent when any item checked state changes, and manage the state based on the result of process the incoming list of items.
            /// </summary>
            public string SelectedDescription
            {
                get { return PropertyBag.Get<string>(); }
                set { PropertyBag.Set<string>(value); }
            }

            /// <summary>
            /// The property bag that is used to store the properties of myself.
            /// </summary>
            private PropertyBag PropertyBag { get; }

            /// <summary>
            /// Call if provided to let the parent state handler known something changed
            /// </summary>
            private Action ChangedAction { get; }

            /// <summary>
            /// Indentation display 
            /// </summary>
            public bool IsIndented { get; set; }

            /// <summary>
            /// A token to be returned to caller.
            /// </summary>
            public Object Token { get; set; }

            /// <summary>
            /// Property changed event handler.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Our own local event raising handler.
            /// </summary>
            private void OnPropertyChanged(string name)
            {
                if (name == nameof(IsChecked))
                {
                    // A checked version item selects that version in the decoder, whose supported
                    // versions narrow what the selector's owner shows.
                    if (Token is VersionTokenDecoder.ProductVersion version)
                    {
                        version.IsSelected = IsChecked;
                    }

                    // The parent recomputes descriptions before IsChecked listeners are notified.
                    ChangedAction();
                }

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }    
}
