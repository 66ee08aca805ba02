/*
 * Edits a desktop kind filter by exposing its Kind and a fixed table of kinds with their display
 * names for the picker; a filter created here defaults to Private.
 */
using System.Collections.Generic;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel
{
    public class DesktopKindFilterViewModel : EventEmitter
    {
        private DesktopKindFilter _filter;

        public DesktopKindFilterViewModel()
        {
            // Built once per view model; the keys are the four kinds the picker offers, each
            // mapped to its localized label.
            DesktopKinds = new Dictionary<DesktopKind, string>
            {
                {DesktopKind.SharedApp, Resources.DesktopKindSharedApp},
                {DesktopKind.PrivateApp, Resources.DesktopKindPrivateApp},
                {DesktopKind.Private, Resources.DesktopKindPrivate},
                {DesktopKind.Shared, Resources.DesktopKindShared}
            };
        }

        public IFilter Filter
        {
            get
            {
                _filter = _filter ??
                          new DesktopKindFilter(new PlainPropertyBag(),
                              new DesktopKindParameters {FilterValue = DesktopKind.Private});
                return _filter;
            }
            // Any filter that is not a DesktopKindFilter makes the cast throw.
            set { _filter = (DesktopKindFilter) value; }
        }

        public DesktopKind Kind
        {
            get { return _filter.Kind; }
            set
            {
                // Same kind leaves the filter untouched and raises no change.
                if (value == _filter.Kind)
                {
                    return;
                }

                _filter.Kind = value;
                OnPropertyChanged("Kind");
            }
        }

        public IDictionary<DesktopKind, string> DesktopKinds { get; private set; }
    }
}
