/*
 * Holds a FilterSetBase and a SettingInstance together; both are set once in the constructor and
 * have private setters.
 */
using Obrotro.GroupPolicy.DataModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class SettingEditorSetup
    {
        public SettingEditorSetup(FilterSetBase filterSet, SettingInstance setting)
        {
            FilterSet = filterSet;
            Setting = setting;
        }

        public FilterSetBase FilterSet { get; private set; }

        public SettingInstance Setting { get; private set; }
    }
}
