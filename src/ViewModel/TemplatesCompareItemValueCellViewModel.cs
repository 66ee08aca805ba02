/*
 * Describes one setting's value in one column of a template comparison, turning a setting instance
 * into display text and reporting whether it is configured.
 */
using Obrotro.GroupPolicy.DataModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class TemplatesCompareItemValueCellViewModel
    {
        public SettingDefinition SettingDefinition { get; set; }
        public SettingInstance SettingInstance { get; set; }

        public bool IsDefaultColumn { get; set; }

        public bool IsDifferent { get; set; }

        public bool IsConfigured => SettingInstance != null && SettingInstance.IsConfigured;

        public string ValueString
        {
            get
            {
                if (SettingInstance == null || !SettingInstance.IsConfigured)
                {
                    // An instance that is missing or unconfigured shows the definition's default
                    // summary in the default column and "-" elsewhere, so SettingDefinition must
                    // be set there.
                    return IsDefaultColumn ? SettingDefinition.DefaultSummaryString : "-";
                }

                return SettingInstance.Summary;
            }
        }
    }
}
