/*
 * Wraps one modeling list entry for display, copying its name, user, computer and refresh time,
 * and turns the refresh time into relative "time ago" text. Setting LastRefreshed notifies
 * listeners about both LastRefreshed and LastRefreshedAsString. Update notifies only about the
 * text, so bound views recompute the elapsed time as the clock moves on.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
	public class ModelingItemViewModel : INotifyPropertyChanged
	{
		private DateTime _lastRefreshed;

		public ModelingItemViewModel(ModelingListModel modeling)
		{
			Name = modeling.Name;
			LastRefreshed = modeling.LastRefreshed;
			Computer = modeling.Computer;
			User = modeling.User;
			Modeling = modeling;
		}

		public string Name { get; }

		public string User { get; private set; }

		public string Computer { get; private set; }

		public ModelingListModel Modeling { get; }

		public DateTime LastRefreshed
		{
			get { return _lastRefreshed; }
			private set
			{
				if (!_lastRefreshed.Equals(value))
				{
					_lastRefreshed = value;
					OnPropertyChanged("LastRefreshed");
				}
			}
		}

		public override string ToString()
		{
			return Name;
		}

		public string LastRefreshedAsString
		{
			get
			{
				Log.Tracer.TraceInformation("ModelingListViewModel.cs-245");

				// A refresh time in the future counts as zero elapsed, so the text never shows a
				// negative age.
				var time = LastRefreshed > DateTime.Now ? TimeSpan.Zero : (DateTime.Now - LastRefreshed);
				// Each count picks the singular resource only when it equals 1. For example, 1 day
				// gives the singular day text, while 0 or 3 days give the plural text.
				var denominationDayString = time.Days == 1
					? Resources.StudioModeling_TimeAgo_DenominationDay(time.Days)
					: Resources.StudioModeling_TimeAgo_DenominationDays(time.Days);
				var denominationHourString = time.Hours == 1
					? Resources.StudioModeling_TimeAgo_DenominationHour(time.Hours)
					: Resources.StudioModeling_TimeAgo_DenominationHours(time.Hours);
				var denominationMinuteString = time.Minutes == 1
					? Resources.StudioModeling_TimeAgo_DenominationMinute(time.Minutes)
					: Resources.StudioModeling_TimeAgo_DenominationMinutes(time.Minutes);

				// Under a day, the text uses minutes when under an hour and hours otherwise. For
				// example, 40 minutes gives the minute text with 40, and 5 hours 10 minutes gives
				// the hour text with 5.
				if (time.Days < 1)
				{
					return string.Format(CultureInfo.InvariantCulture,
						time.Hours < 1 ? denominationMinuteString : denominationHourString);
				}

				// From 7 days on, the text is the local short date instead of a count. Days 1 to 6
				// fall through to the day text.
				if (time.Days >= 7)
				{
					return LastRefreshed.ToShortDateString();
				}

				return string.Format(CultureInfo.InvariantCulture, denominationDayString);
			}
		}

		/// <summary>
		/// Listeners recompute the relative text even though LastRefreshed itself has not changed.
		/// </summary>
		public void Update()
		{
			OnPropertyChanged("LastRefreshedAsString");
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			// The derived text is raised first, so a LastRefreshed change also refreshes bindings
			// on LastRefreshedAsString.
			if (propertyName == "LastRefreshed")
			{
				OnPropertyChanged("LastRefreshedAsString");
			}

			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
