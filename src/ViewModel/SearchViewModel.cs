using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls.Commands;

using Log = Obrotro.GroupPolicy.Utilities.TraceSupport;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class SearchViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// This DispatcherTimer overload starts the timer. One Update runs a second after
        /// construction; with no text and search not active, it invokes neither callback.
        /// </summary>
        public SearchViewModel()
        {
            PropertyBag = new PropertyBag();
            PropertyBag.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);

            CancelCommand = new RelayCommand(o => Clear());

            Timer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Normal, (s, e) => TimerCallback(), Dispatcher.CurrentDispatcher);
        }

        /// <summary>
        /// The property bag that is used to store the properties of myself.
        /// </summary>
        private PropertyBag PropertyBag { get; }

        public bool SearchHasFocus
        {
            get { return PropertyBag.Get<bool>(); }
            set { PropertyBag.Set<bool>(value); }
        }

        /// <summary>
        /// The string the user is actually typing.
        /// </summary>
        public string SearchText
        {
            get { return PropertyBag.Get<string>(); }
            set { PropertyBag.Set<string>(value); }
        }

        /// <summary>
        /// The string to show as a ghosted hint when there is no content as special ux advice to user.
        /// </summary>
        public string SearchHintText
        {
            get { return PropertyBag.Get<string>(); }
            set { PropertyBag.Set<string>(value); }
        }

        /// <summary>
        /// Indicates if search is active or not.
        /// </summary>
        public bool IsSearchActive
        {
            get { return PropertyBag.Get<bool>(); }
            private set { PropertyBag.Set<bool>(value); }
        }

        /// <summary>
        /// A command just to tell us to stop searching no matter what.
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Callback to execute when we need to search.
        /// </summary>
        public Action Execute { get; set; }

        /// <summary>
        /// Callback to execute when we need to cancel.
        /// </summary>
        public Action Cancel { get; set; }

        /// <summary>
        /// Resets the settings back to defaults.
        /// </summary>
        public void Clear()
        {
            // Setting SearchText restarts the timer through OnPropertyChanged when the bag reports
            // the change. The Update a second later then finds search already inactive and invokes
            // nothing.
            Timer.Stop();
            SearchText = null;
            // This Update runs at once, so Cancel fires immediately if a search was active.
            Update();
        }

        /// <summary>
        /// Our timer that is used to implement UX feature of avoiding UI wildly flickering while the user is typing.
        /// Instead, it waits for a while after every key press in order to see if it is stable before signaling clients.
        /// </summary>
        private DispatcherTimer Timer { get; }

        /// <summary>
        /// Timer call back.
        /// If we get here, the timer has finished, so the search state is refreshed.
        /// </summary>
        private void TimerCallback()
        {
            // Stopping makes it one-shot until the next text change.
            Timer.Stop();
            Update();
        }

        /// <summary>
        /// Our common wrapper to update that tells all members to refresh themselves.
        /// </summary>
        private void Update()
        {
            // The previous state is captured before it is overwritten, so Cancel fires only on a
            // change from active to inactive.
            var wasActive = IsSearchActive;

            // Null and empty both mean no search; whitespace-only text counts as active.
            var active = !String.IsNullOrEmpty(SearchText);

            IsSearchActive = active;

            if (active)
            {
                // Execute runs on every settled change while text is present, not only when search
                // first becomes active.
                Execute?.Invoke();
            }
            else
            {
                if (wasActive)
                {
                    Cancel?.Invoke();
                }
            }
        }

        /// <summary>
        /// Support for our xaml bindings.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires the change event and re-sets the timer.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (name == nameof(SearchText))
            {
                // Each change to SearchText restarts the one-second window, so Update waits until
                // typing pauses for a full second.
                Timer.Stop();
                Timer.Start();
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
