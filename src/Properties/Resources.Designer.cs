namespace Obrotro.GroupPolicy.GpmcSnapin.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "3.6.2.3")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class Resources {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        static Resources() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources", typeof(Resources).Assembly);
        }
        
        private Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }

        public static string FilterEditor_AddFilterElementButton {
            get {
                return Resources.RawResources.FilterEditor_AddFilterElementButton;
            }
        }

        public static string FilterEditor_EditFilterElementButton {
            get {
                return Resources.RawResources.FilterEditor_EditFilterElementButton;
            }
        }

        public static string FilterEditor_EditHeader(string filterType) {
            return string.Format(Culture, Resources.RawResources.FilterEditor_EditHeader, filterType);
        }

        public static string FilterEditor_EditTitle {
            get {
                return Resources.RawResources.FilterEditor_EditTitle;
            }
        }

        public static string FilterEditor_FilterElementDisabled {
            get {
                return Resources.RawResources.FilterEditor_FilterElementDisabled;
            }
        }

        public static string FilterEditor_FilterElementEnabled {
            get {
                return Resources.RawResources.FilterEditor_FilterElementEnabled;
            }
        }

        public static string FilterEditor_FilterElementsLabel {
            get {
                return Resources.RawResources.FilterEditor_FilterElementsLabel;
            }
        }

        public static string FilterEditor_NewHeader(string filterType) {
            return string.Format(Culture, Resources.RawResources.FilterEditor_NewHeader, filterType);
        }

        public static string FilterEditor_NewTitle {
            get {
                return Resources.RawResources.FilterEditor_NewTitle;
            }
        }

        public static string FilterEditor_RemoveFilterElementButton {
            get {
                return Resources.RawResources.FilterEditor_RemoveFilterElementButton;
            }
        }

        public static string FilterElementEditor_Allow {
            get {
                return Resources.RawResources.FilterElementEditor_Allow;
            }
        }

        public static string FilterElementEditor_CommentLabel {
            get {
                return Resources.RawResources.FilterElementEditor_CommentLabel;
            }
        }

        public static string FilterElementEditor_Deny {
            get {
                return Resources.RawResources.FilterElementEditor_Deny;
            }
        }

        public static string FilterElementEditor_EditHeader(string filterType) {
            return string.Format(Culture, Resources.RawResources.FilterElementEditor_EditHeader, filterType);
        }

        public static string FilterElementEditor_EditTitle {
            get {
                return Resources.RawResources.FilterElementEditor_EditTitle;
            }
        }

        public static string FilterElementEditor_EnableCheckBox {
            get {
                return Resources.RawResources.FilterElementEditor_EnableCheckBox;
            }
        }

        public static string FilterElementEditor_NewHeader(string filterType) {
            return string.Format(Culture, Resources.RawResources.FilterElementEditor_NewHeader, filterType);
        }

        public static string FilterElementEditor_NewTitle {
            get {
                return Resources.RawResources.FilterElementEditor_NewTitle;
            }
        }

        public static string GpmcModeling_ComputerColumn {
            get {
                return Resources.RawResources.GpmcModeling_ComputerColumn;
            }
        }

        public static string GpmcModeling_LastRefreshTimeColumn {
            get {
                return Resources.RawResources.GpmcModeling_LastRefreshTimeColumn;
            }
        }

        public static string GpmcModeling_NameColumn {
            get {
                return Resources.RawResources.GpmcModeling_NameColumn;
            }
        }

        public static string GpmcModeling_UserColumn {
            get {
                return Resources.RawResources.GpmcModeling_UserColumn;
            }
        }

        public static string GpmcQueryResultScopeNode_DeleteNodeCaption {
            get {
                return Resources.RawResources.GpmcQueryResultScopeNode_DeleteNodeCaption;
            }
        }

        public static string GpmcQueryResultScopeNode_DeleteNodeText {
            get {
                return Resources.RawResources.GpmcQueryResultScopeNode_DeleteNodeText;
            }
        }

        public static string GpmcQueryResultScopeNode_ViewDescriptionDisplayName {
            get {
                return Resources.RawResources.GpmcQueryResultScopeNode_ViewDescriptionDisplayName;
            }
        }

        public static string GpmcScopeNode_DisplayName {
            get {
                return Resources.RawResources.GpmcScopeNode_DisplayName;
            }
        }

        public static string GpmcScopeNode_ModelingWizardActionDescription {
            get {
                return Resources.RawResources.GpmcScopeNode_ModelingWizardActionDescription;
            }
        }

        public static string GpmcScopeNode_ModelingWizardActionDisplayName {
            get {
                return Resources.RawResources.GpmcScopeNode_ModelingWizardActionDisplayName;
            }
        }

        public static string Main_CancelButton {
            get {
                return Resources.RawResources.Main_CancelButton;
            }
        }

        public static string Main_MessageBoxCaption {
            get {
                return Resources.RawResources.Main_MessageBoxCaption;
            }
        }

        public static string Main_OKButton {
            get {
                return Resources.RawResources.Main_OKButton;
            }
        }

        public static string Main_TaskProcessorMessage {
            get {
                return Resources.RawResources.Main_TaskProcessorMessage;
            }
        }

        public static string Main_TaskProcessorTitle {
            get {
                return Resources.RawResources.Main_TaskProcessorTitle;
            }
        }

        public static string Policies_ComputerPoliciesHeader {
            get {
                return Resources.RawResources.Policies_ComputerPoliciesHeader;
            }
        }

        public static string Policies_ComputerPoliciesSearchHint {
            get {
                return Resources.RawResources.Policies_ComputerPoliciesSearchHint;
            }
        }

        public static string Policies_DecreasePriorityButton {
            get {
                return Resources.RawResources.Policies_DecreasePriorityButton;
            }
        }

        public static string Policies_DeleteButton {
            get {
                return Resources.RawResources.Policies_DeleteButton;
            }
        }

        public static string Policies_DeletePolicyCaption {
            get {
                return Resources.RawResources.Policies_DeletePolicyCaption;
            }
        }

        public static string Policies_DeletePolicyText(string policyName) {
            return string.Format(Culture, Resources.RawResources.Policies_DeletePolicyText, policyName);
        }

        public static string Policies_DescriptionColumn {
            get {
                return Resources.RawResources.Policies_DescriptionColumn;
            }
        }

        public static string Policies_DisableButton {
            get {
                return Resources.RawResources.Policies_DisableButton;
            }
        }

        public static string Policies_EditButton {
            get {
                return Resources.RawResources.Policies_EditButton;
            }
        }

        public static string Policies_EnableButton {
            get {
                return Resources.RawResources.Policies_EnableButton;
            }
        }

        public static string Policies_EnabledColumn {
            get {
                return Resources.RawResources.Policies_EnabledColumn;
            }
        }

        public static string Policies_IncreasePriorityButton {
            get {
                return Resources.RawResources.Policies_IncreasePriorityButton;
            }
        }

        public static string Policies_NameColumn {
            get {
                return Resources.RawResources.Policies_NameColumn;
            }
        }

        public static string Policies_NewButton {
            get {
                return Resources.RawResources.Policies_NewButton;
            }
        }

        public static string Policies_PoliciesHeader {
            get {
                return Resources.RawResources.Policies_PoliciesHeader;
            }
        }

        public static string Policies_PoliciesLabel {
            get {
                return Resources.RawResources.Policies_PoliciesLabel;
            }
        }

        public static string Policies_PoliciesSearchHint {
            get {
                return Resources.RawResources.Policies_PoliciesSearchHint;
            }
        }

        public static string Policies_PriorityColumn {
            get {
                return Resources.RawResources.Policies_PriorityColumn;
            }
        }

        public static string Policies_UserPoliciesHeader {
            get {
                return Resources.RawResources.Policies_UserPoliciesHeader;
            }
        }

        public static string Policies_UserPoliciesSearchHint {
            get {
                return Resources.RawResources.Policies_UserPoliciesSearchHint;
            }
        }

        public static string Policies_PolicyTemplateSearchHint {
            get {
                return Resources.RawResources.Policies_PolicyTemplateSearchHint;
            }
        }

        public static string PolicyDetails_ActiveFiltersCategory {
            get {
                return Resources.RawResources.PolicyDetails_ActiveFiltersCategory;
            }
        }

        public static string PolicyDetails_ActiveFiltersLabel {
            get {
                return Resources.RawResources.PolicyDetails_ActiveFiltersLabel;
            }
        }

        public static string PolicyDetails_ActiveSettingsCategory {
            get {
                return Resources.RawResources.PolicyDetails_ActiveSettingsCategory;
            }
        }

        public static string PolicyDetails_ActiveSettingsLabel {
            get {
                return Resources.RawResources.PolicyDetails_ActiveSettingsLabel;
            }
        }

        public static string PolicyDetails_AddFilterLink {
            get {
                return Resources.RawResources.PolicyDetails_AddFilterLink;
            }
        }

        public static string PolicyDetails_AddSettingLink {
            get {
                return Resources.RawResources.PolicyDetails_AddSettingLink;
            }
        }

        public static string PolicyDetails_AllFiltersCategory {
            get {
                return Resources.RawResources.PolicyDetails_AllFiltersCategory;
            }
        }

        public static string PolicyDetails_AllSettingsCategory {
            get {
                return Resources.RawResources.PolicyDetails_AllSettingsCategory;
            }
        }

        public static string PolicyDetails_EditFilterLink {
            get {
                return Resources.RawResources.PolicyDetails_EditFilterLink;
            }
        }

        public static string PolicyDetails_EditSettingLink {
            get {
                return Resources.RawResources.PolicyDetails_EditSettingLink;
            }
        }

        public static string PolicyDetails_FilterCategoriesLabel {
            get {
                return Resources.RawResources.PolicyDetails_FilterCategoriesLabel;
            }
        }

        public static string PolicyDetails_FiltersLabel {
            get {
                return Resources.RawResources.PolicyDetails_FiltersLabel;
            }
        }

        public static string PolicyDetails_FiltersTabItem {
            get {
                return Resources.RawResources.PolicyDetails_FiltersTabItem;
            }
        }

        public static string PolicyDetails_RemoveFilterCaption {
            get {
                return Resources.RawResources.PolicyDetails_RemoveFilterCaption;
            }
        }

        public static string PolicyDetails_RemoveFilterLink {
            get {
                return Resources.RawResources.PolicyDetails_RemoveFilterLink;
            }
        }

        public static string PolicyDetails_RemoveFilterText(string filterType) {
            return string.Format(Culture, Resources.RawResources.PolicyDetails_RemoveFilterText, filterType);
        }

        public static string PolicyDetails_RemoveSettingCaption {
            get {
                return Resources.RawResources.PolicyDetails_RemoveSettingCaption;
            }
        }

        public static string PolicyDetails_RemoveSettingLink {
            get {
                return Resources.RawResources.PolicyDetails_RemoveSettingLink;
            }
        }

        public static string PolicyDetails_RemoveSettingText(string settingName) {
            return string.Format(Culture, Resources.RawResources.PolicyDetails_RemoveSettingText, settingName);
        }

        public static string PolicyDetails_SearchHint(string searchScope) {
            return string.Format(Culture, Resources.RawResources.PolicyDetails_SearchHint, searchScope);
        }

        public static string PolicyDetails_SettingCategoriesLabel {
            get {
                return Resources.RawResources.PolicyDetails_SettingCategoriesLabel;
            }
        }

        public static string PolicyDetails_SettingsLabel {
            get {
                return Resources.RawResources.PolicyDetails_SettingsLabel;
            }
        }

        public static string PolicyDetails_SettingsTabItem {
            get {
                return Resources.RawResources.PolicyDetails_SettingsTabItem;
            }
        }

        public static string PolicyDetails_SummaryTabItem {
            get {
                return Resources.RawResources.PolicyDetails_SummaryTabItem;
            }
        }

        public static string PolicyDetails_UnfilteredPolicyFiltersNote {
            get {
                return Resources.RawResources.PolicyDetails_UnfilteredPolicyFiltersNote;
            }
        }

        public static string PolicyDetails_ZeroOrMultiplePoliciesSelected {
            get {
                return Resources.RawResources.PolicyDetails_ZeroOrMultiplePoliciesSelected;
            }
        }

        public static string PolicyEditor_CreateDescription {
            get {
                return Resources.RawResources.PolicyEditor_CreateDescription;
            }
        }

        public static string PolicyEditor_CreatePageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_CreatePageInstructionText;
            }
        }

        public static string PolicyEditor_DescriptionLabel {
            get {
                return Resources.RawResources.PolicyEditor_DescriptionLabel;
            }
        }

        public static string PolicyEditor_EditHeader {
            get {
                return Resources.RawResources.PolicyEditor_EditHeader;
            }
        }

        public static string PolicyEditor_EditTitle {
            get {
                return Resources.RawResources.PolicyEditor_EditTitle;
            }
        }

        public static string PolicyEditor_EnableCheckBox {
            get {
                return Resources.RawResources.PolicyEditor_EnableCheckBox;
            }
        }

        public static string PolicyEditor_EnableDescription {
            get {
                return Resources.RawResources.PolicyEditor_EnableDescription;
            }
        }

        public static string PolicyEditor_EnablePageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_EnablePageInstructionText;
            }
        }

        public static string PolicyEditor_ErrorLabel {
            get {
                return Resources.RawResources.PolicyEditor_ErrorLabel;
            }
        }

        public static string PolicyEditor_CreateFailureDescription {
            get {
                return Resources.RawResources.PolicyEditor_CreateFailureDescription;
            }
        }

        public static string PolicyEditor_FailurePageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_FailurePageInstructionText;
            }
        }

        public static string PolicyEditor_FiltersPageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_FiltersPageInstructionText;
            }
        }

        public static string PolicyEditor_IdentityPageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_IdentityPageInstructionText;
            }
        }

        public static string PolicyEditor_NameLabel {
            get {
                return Resources.RawResources.PolicyEditor_NameLabel;
            }
        }

        public static string PolicyEditor_NewHeader {
            get {
                return Resources.RawResources.PolicyEditor_NewHeader;
            }
        }

        public static string PolicyEditor_NewTitle {
            get {
                return Resources.RawResources.PolicyEditor_NewTitle;
            }
        }

        public static string PolicyEditor_RemainingSteps {
            get {
                return Resources.RawResources.PolicyEditor_RemainingSteps;
            }
        }

        public static string PolicyEditor_RemainingSteps1 {
            get {
                return Resources.RawResources.PolicyEditor_RemainingSteps1;
            }
        }

        public static string PolicyEditor_RemainingSteps2 {
            get {
                return Resources.RawResources.PolicyEditor_RemainingSteps2;
            }
        }

        public static string PolicyEditor_RemainingSteps3 {
            get {
                return Resources.RawResources.PolicyEditor_RemainingSteps3;
            }
        }

        public static string PolicyEditor_RestartButton {
            get {
                return Resources.RawResources.PolicyEditor_RestartButton;
            }
        }

        public static string PolicyEditor_CreateButton {
            get {
                return Resources.RawResources.PolicyEditor_CreateButton;
            }
        }

        public static string PolicyEditor_SettingsPageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_SettingsPageInstructionText;
            }
        }

        public static string SettingEditor_CommentTabItem {
            get {
                return Resources.RawResources.SettingEditor_CommentTabItem;
            }
        }

        public static string SettingEditor_EditTitle {
            get {
                return Resources.RawResources.SettingEditor_EditTitle;
            }
        }

        public static string SettingEditor_HelpTabItem {
            get {
                return Resources.RawResources.SettingEditor_HelpTabItem;
            }
        }

        public static string SettingEditor_NewTitle {
            get {
                return Resources.RawResources.SettingEditor_NewTitle;
            }
        }

        public static string SettingEditor_UseDefaultValueCheckBox {
            get {
                return Resources.RawResources.SettingEditor_UseDefaultValueCheckBox;
            }
        }

        public static string ModelingWizard_AdvancedSimulationOptionsPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_AdvancedSimulationOptionsPageInstructionText;
            }
        }

        public static string ModelingWizard_AlternateActiveDirectoryPathsPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_AlternateActiveDirectoryPathsPageInstructionText;
            }
        }

        public static string ModelingWizard_ComputerSecurityGroupsPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_ComputerSecurityGroupsPageInstructionText;
            }
        }

        public static string ModelingWizard_DomainControllerSelectionPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_DomainControllerSelectionPageInstructionText;
            }
        }

        public static string ModelingWizard_FilterEvidenceSelectionsPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_FilterEvidenceSelectionsPageInstructionText;
            }
        }

        public static string ModelingWizard_SummaryPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_SummaryPageInstructionText;
            }
        }

        public static string ModelingWizard_UserAndComputerSelectionPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_UserAndComputerSelectionPageInstructionText;
            }
        }

        public static string ModelingWizard_UserSecurityGroupsPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_UserSecurityGroupsPageInstructionText;
            }
        }

        public static string ModelingWizard_WmiFiltersForComputersPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_WmiFiltersForComputersPageInstructionText;
            }
        }

        public static string ModelingWizard_WmiFiltersForUsersPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_WmiFiltersForUsersPageInstructionText;
            }
        }

        public static string ModelingWizard_Xaml_0001 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0001;
            }
        }

        public static string ModelingWizard_Xaml_0002 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0002;
            }
        }

        public static string ModelingWizard_Xaml_0003 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0003;
            }
        }

        public static string ModelingWizard_Xaml_0004 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0004;
            }
        }

        public static string ModelingWizard_Xaml_0005 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0005;
            }
        }

        public static string ModelingWizard_Xaml_0006 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0006;
            }
        }

        public static string ModelingWizard_Xaml_0007 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0007;
            }
        }

        public static string ModelingWizard_Xaml_0008 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0008;
            }
        }

        public static string ModelingWizard_Xaml_0009 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0009;
            }
        }

        public static string ModelingWizard_Xaml_0010 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0010;
            }
        }

        public static string ModelingWizard_Xaml_0011 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0011;
            }
        }

        public static string ModelingWizard_Xaml_0012 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0012;
            }
        }

        public static string ModelingWizard_Xaml_0013 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0013;
            }
        }

        public static string ModelingWizard_Xaml_0014 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0014;
            }
        }

        public static string ModelingWizard_Xaml_0015 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0015;
            }
        }

        public static string ModelingWizard_Xaml_0016 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0016;
            }
        }

        public static string ModelingWizard_Xaml_0017 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0017;
            }
        }

        public static string ModelingWizard_Xaml_0018 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0018;
            }
        }

        public static string ModelingWizard_Xaml_0020 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0020;
            }
        }

        public static string ModelingWizard_Xaml_0021 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0021;
            }
        }

        public static string ModelingWizard_Xaml_0022 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0022;
            }
        }

        public static string ModelingWizard_Xaml_0023 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0023;
            }
        }

        public static string ModelingWizard_Xaml_0024 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0024;
            }
        }

        public static string ModelingWizard_Xaml_0025 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0025;
            }
        }

        public static string ModelingWizard_Xaml_0026 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0026;
            }
        }

        public static string ModelingWizard_Xaml_0027 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0027;
            }
        }

        public static string ModelingWizard_Xaml_0028 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0028;
            }
        }

        public static string ModelingWizard_Xaml_0029 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0029;
            }
        }

        public static string ModelingWizard_Xaml_0030 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0030;
            }
        }

        public static string ModelingWizard_Xaml_0031 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0031;
            }
        }

        public static string ModelingWizard_Xaml_0032 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0032;
            }
        }

        public static string ModelingWizard_Xaml_0033 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0033;
            }
        }

        public static string ModelingWizard_Xaml_0034 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0034;
            }
        }

        public static string ModelingWizard_Xaml_0035 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0035;
            }
        }

        public static string ModelingWizard_Xaml_0036 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0036;
            }
        }

        public static string ModelingWizard_Xaml_0037 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0037;
            }
        }

        public static string ModelingWizard_Xaml_0038 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0038;
            }
        }

        public static string ModelingWizard_Xaml_0039 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0039;
            }
        }

        public static string ModelingWizard_Xaml_0040 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0040;
            }
        }

        public static string ModelingWizard_Xaml_0041 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0041;
            }
        }

        public static string ModelingWizard_Xaml_0042 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0042;
            }
        }

        public static string ModelingWizard_Xaml_0043 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0043;
            }
        }

        public static string ModelingWizard_Xaml_0044 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0044;
            }
        }

        public static string ModelingWizard_Xaml_0045 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0045;
            }
        }

        public static string ModelingWizard_Xaml_0046 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0046;
            }
        }

        public static string ModelingWizard_Xaml_0047 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0047;
            }
        }

        public static string ModelingWizard_Xaml_0048 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0048;
            }
        }

        public static string ModelingWizard_Xaml_0049 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0049;
            }
        }

        public static string ModelingWizard_Xaml_0050 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0050;
            }
        }

        public static string ModelingWizard_Xaml_0051 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0051;
            }
        }

        public static string ModelingWizard_Xaml_0052 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0052;
            }
        }

        public static string ModelingWizard_Xaml_0053 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0053;
            }
        }

        public static string ModelingWizard_Xaml_0054 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0054;
            }
        }

        public static string ModelingWizard_Xaml_0055 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0055;
            }
        }

        public static string ModelingWizard_Xaml_0056 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0056;
            }
        }

        public static string ModelingWizard_Xaml_0057 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0057;
            }
        }

        public static string ModelingWizard_Xaml_0058 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0058;
            }
        }

        public static string ModelingWizard_SkipToFinalPageLabel {
            get {
                return Resources.RawResources.ModelingWizard_SkipToFinalPageLabel;
            }
        }

        public static string ModelingWizard_Xaml_0060 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0060;
            }
        }

        public static string ModelingWizard_Xaml_0061 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0061;
            }
        }

        public static string ModelingWizard_Xaml_0062 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0062;
            }
        }

        public static string ModelingWizard_Xaml_0063 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0063;
            }
        }

        public static string ModelingWizard_Xaml_0064 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0064;
            }
        }

        public static string ModelingWizard_Xaml_0065 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0065;
            }
        }

        public static string ModelingWizard_Xaml_0066 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0066;
            }
        }

        public static string ModelingWizard_AccessGatewayGroupBoxHeader {
            get {
                return Resources.RawResources.ModelingWizard_AccessGatewayGroupBoxHeader;
            }
        }

        public static string ModelingWizard_AccessGatewayCheckBoxName {
            get {
                return Resources.RawResources.ModelingWizard_AccessGatewayCheckBoxName;
            }
        }

        public static string ModelingWizard_AccessGatewayFarmNameLabel {
            get {
                return Resources.RawResources.ModelingWizard_AccessGatewayFarmNameLabel;
            }
        }

        public static string ModelingWizard_AccessGatewayTagsLabel {
            get {
                return Resources.RawResources.ModelingWizard_AccessGatewayTagsLabel;
            }
        }

        public static string ModelingWizard_Xaml_0071 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0071;
            }
        }

        public static string ModelingWizard_Xaml_0072 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0072;
            }
        }

        public static string ModelingWizard_Xaml_0074 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0074;
            }
        }

        public static string ModelingWizard_Xaml_0075 {
            get {
                return Resources.RawResources.ModelingWizard_Xaml_0075;
            }
        }

        public static string ModelingWizard_Site_None {
            get {
                return Resources.RawResources.ModelingWizard_Site_None;
            }
        }

        public static string ModelingWizard_Summary_AccessGatewayFarmName {
            get {
                return Resources.RawResources.ModelingWizard_Summary_AccessGatewayFarmName;
            }
        }

        public static string ModelingWizard_Summary_AccessGatewayInUse {
            get {
                return Resources.RawResources.ModelingWizard_Summary_AccessGatewayInUse;
            }
        }

        public static string ModelingWizard_Summary_AccessGatewayTags {
            get {
                return Resources.RawResources.ModelingWizard_Summary_AccessGatewayTags;
            }
        }

        public static string ModelingWizard_Summary_ClientIPAddress {
            get {
                return Resources.RawResources.ModelingWizard_Summary_ClientIPAddress;
            }
        }

        public static string ModelingWizard_Summary_ClientName {
            get {
                return Resources.RawResources.ModelingWizard_Summary_ClientName;
            }
        }

        public static string ModelingWizard_Summary_ComputerContainer {
            get {
                return Resources.RawResources.ModelingWizard_Summary_ComputerContainer;
            }
        }

        public static string ModelingWizard_Summary_ComputerLocation {
            get {
                return Resources.RawResources.ModelingWizard_Summary_ComputerLocation;
            }
        }

        public static string ModelingWizard_Summary_ComputerName {
            get {
                return Resources.RawResources.ModelingWizard_Summary_ComputerName;
            }
        }

        public static string ModelingWizard_Summary_DesktopGroup {
            get {
                return Resources.RawResources.ModelingWizard_Summary_DesktopGroup;
            }
        }

        public static string ModelingWizard_Summary_DesktopKind {
            get {
                return Resources.RawResources.ModelingWizard_Summary_DesktopKind;
            }
        }

        public static string ModelingWizard_Summary_DesktopTags {
            get {
                return Resources.RawResources.ModelingWizard_Summary_DesktopTags;
            }
        }

        public static string ModelingWizard_Summary_LoopbackMode {
            get {
                return Resources.RawResources.ModelingWizard_Summary_LoopbackMode;
            }
        }

        public static string ModelingWizard_Summary_LoopbackMode_Merge {
            get {
                return Resources.RawResources.ModelingWizard_Summary_LoopbackMode_Merge;
            }
        }

        public static string ModelingWizard_Summary_LoopbackMode_None {
            get {
                return Resources.RawResources.ModelingWizard_Summary_LoopbackMode_None;
            }
        }

        public static string ModelingWizard_Summary_LoopbackMode_Replace {
            get {
                return Resources.RawResources.ModelingWizard_Summary_LoopbackMode_Replace;
            }
        }

        public static string ModelingWizard_Summary_No {
            get {
                return Resources.RawResources.ModelingWizard_Summary_No;
            }
        }

        public static string ModelingWizard_Summary_NotSpecified {
            get {
                return Resources.RawResources.ModelingWizard_Summary_NotSpecified;
            }
        }

        public static string ModelingWizard_Summary_SiteName {
            get {
                return Resources.RawResources.ModelingWizard_Summary_SiteName;
            }
        }

        public static string ModelingWizard_Summary_SlowNetworkSimulation {
            get {
                return Resources.RawResources.ModelingWizard_Summary_SlowNetworkSimulation;
            }
        }

        public static string ModelingWizard_Summary_UserContainer {
            get {
                return Resources.RawResources.ModelingWizard_Summary_UserContainer;
            }
        }

        public static string ModelingWizard_Summary_UserLocation {
            get {
                return Resources.RawResources.ModelingWizard_Summary_UserLocation;
            }
        }

        public static string ModelingWizard_Summary_UserName {
            get {
                return Resources.RawResources.ModelingWizard_Summary_UserName;
            }
        }

        public static string ModelingWizard_Summary_UserSecurityGroups {
            get {
                return Resources.RawResources.ModelingWizard_Summary_UserSecurityGroups;
            }
        }

        public static string ModelingWizard_Summary_WmiFiltersForUsers {
            get {
                return Resources.RawResources.ModelingWizard_Summary_WmiFiltersForUsers;
            }
        }

        public static string ModelingWizard_Summary_WmiFiltersForUsers_AllLinkedTrue {
            get {
                return Resources.RawResources.ModelingWizard_Summary_WmiFiltersForUsers_AllLinkedTrue;
            }
        }

        public static string ModelingWizard_Summary_WorkerGroups {
            get {
                return Resources.RawResources.ModelingWizard_Summary_WorkerGroups;
            }
        }

        public static string ModelingWizard_Summary_Yes {
            get {
                return Resources.RawResources.ModelingWizard_Summary_Yes;
            }
        }

        public static string ModelingWizard_Title {
            get {
                return Resources.RawResources.ModelingWizard_Title;
            }
        }

        public static string Policies_DefaultPolicyName(int count) {
            return string.Format(Culture, Resources.RawResources.Policies_DefaultPolicyName, count);
        }

        public static string ModelingWizard_Summary_SelectionColumn {
            get {
                return Resources.RawResources.ModelingWizard_Summary_SelectionColumn;
            }
        }

        public static string ModelingWizard_Summary_SettingsColumn {
            get {
                return Resources.RawResources.ModelingWizard_Summary_SettingsColumn;
            }
        }

        public static string Main_True {
            get {
                return Resources.RawResources.Main_True;
            }
        }

        public static string Main_False {
            get {
                return Resources.RawResources.Main_False;
            }
        }

        public static string FilterElementEditor_ModeLabel {
            get {
                return Resources.RawResources.FilterElementEditor_ModeLabel;
            }
        }

        public static string ModelingWizard_AccessDenied {
            get {
                return Resources.RawResources.ModelingWizard_AccessDenied;
            }
        }

        public static string ModelingWizard_MessageBoxError_Caption {
            get {
                return Resources.RawResources.ModelingWizard_MessageBoxError_Caption;
            }
        }

        public static string ModelingWizard_CloseButton {
            get {
                return Resources.RawResources.ModelingWizard_CloseButton;
            }
        }

        public static string ModelingWizard_RunButton {
            get {
                return Resources.RawResources.ModelingWizard_RunButton;
            }
        }

        public static string ModelingWizard_DomainControllerSelection_NameColumn {
            get {
                return Resources.RawResources.ModelingWizard_DomainControllerSelection_NameColumn;
            }
        }

        public static string ModelingWizard_DomainControllerSelection_SiteColumn {
            get {
                return Resources.RawResources.ModelingWizard_DomainControllerSelection_SiteColumn;
            }
        }

        public static string ModelingWizard_UserAndComputerSelection_ComputerInformationGroupHeader {
            get {
                return Resources.RawResources.ModelingWizard_UserAndComputerSelection_ComputerInformationGroupHeader;
            }
        }

        public static string ModelingWizard_UserAndComputerSelection_UserInformationGroupHeader {
            get {
                return Resources.RawResources.ModelingWizard_UserAndComputerSelection_UserInformationGroupHeader;
            }
        }

        public static string FontFamilyName {
            get {
                return Resources.RawResources.FontFamilyName;
            }
        }

        public static string ModelingTagsSelector_Title {
            get {
                return Resources.RawResources.ModelingTagsSelector_Title;
            }
        }

        public static string ModelingWizard_ChooseDesktopTagsButton {
            get {
                return Resources.RawResources.ModelingWizard_ChooseDesktopTagsButton;
            }
        }

        public static string PolicyDetails_ProductSelector_All {
            get {
                return Resources.RawResources.PolicyDetails_ProductSelector_All;
            }
        }

        public static string PolicyDetails_ProductSelector_None {
            get {
                return Resources.RawResources.PolicyDetails_ProductSelector_None;
            }
        }

        public static string PolicyDetails_ProductSelector_Multiple {
            get {
                return Resources.RawResources.PolicyDetails_ProductSelector_Multiple;
            }
        }

        public static string ADScopeNode_DisplayName {
            get {
                return Resources.RawResources.ADScopeNode_DisplayName;
            }
        }

        public static string PolicyDetails_ProductSelector_SingleProductAllVersions(string product) {
            return string.Format(Culture, Resources.RawResources.PolicyDetails_ProductSelector_SingleProductAllVersions, product);
        }

        public static string PolicyDetails_ProductSelector_SingleProductMultipleVersions(string product) {
            return string.Format(Culture, Resources.RawResources.PolicyDetails_ProductSelector_SingleProductMultipleVersions, product);
        }

        public static string PolicyDetails_ProductSelector_SingleProductSingleVersion(string product, string version) {
            return string.Format(Culture, Resources.RawResources.PolicyDetails_ProductSelector_SingleProductSingleVersion, product, version);
        }

        public static string PolicyDetails_ProductSelector_FiltersLabel {
            get {
                return Resources.RawResources.PolicyDetails_ProductSelector_FiltersLabel;
            }
        }

        public static string PolicyDetails_ProductSelector_SettingsLabel {
            get {
                return Resources.RawResources.PolicyDetails_ProductSelector_SettingsLabel;
            }
        }

        public static string DesktopModelingTagsSelector_TagsLabel {
            get {
                return Resources.RawResources.DesktopModelingTagsSelector_TagsLabel;
            }
        }

        public static string PolicyEditor_FiltersPropertySheetPageTitle {
            get {
                return Resources.RawResources.PolicyEditor_FiltersPropertySheetPageTitle;
            }
        }

        public static string ModelingWizard_Controller {
            get {
                return Resources.RawResources.ModelingWizard_Controller;
            }
        }

        public static string PolicyEditor_IdentityPropertySheetPageTitle {
            get {
                return Resources.RawResources.PolicyEditor_IdentityPropertySheetPageTitle;
            }
        }

        public static string ModelingWizard_ControllerInformation {
            get {
                return Resources.RawResources.ModelingWizard_ControllerInformation;
            }
        }

        public static string PolicyEditor_SettingsPropertySheetPageTitle {
            get {
                return Resources.RawResources.PolicyEditor_SettingsPropertySheetPageTitle;
            }
        }

        public static string PolicyEditor_UpdateFailureDescription(string failureMessage) {
            return string.Format(Culture, Resources.RawResources.PolicyEditor_UpdateFailureDescription, failureMessage);
        }

        public static string PolicyEditor_UpdateProgressMessage {
            get {
                return Resources.RawResources.PolicyEditor_UpdateProgressMessage;
            }
        }

        public static string PolicyEditor_UpdateProgressTitle {
            get {
                return Resources.RawResources.PolicyEditor_UpdateProgressTitle;
            }
        }

        public static string ModelingResults_ComputerPoliciesHeader {
            get {
                return Resources.RawResources.ModelingResults_ComputerPoliciesHeader;
            }
        }

        public static string ModelingResults_UserPoliciesHeader {
            get {
                return Resources.RawResources.ModelingResults_UserPoliciesHeader;
            }
        }

        public static string ModelingWizard_WelcomePageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_WelcomePageInstructionText;
            }
        }

        public static string ModelingWizard_ResultsPageInstructionText {
            get {
                return Resources.RawResources.ModelingWizard_ResultsPageInstructionText;
            }
        }

        public static string ModelingWizard_AdvancedSimulationOptionsPageTitle {
            get {
                return Resources.RawResources.ModelingWizard_AdvancedSimulationOptionsPageTitle;
            }
        }

        public static string ModelingWizard_AlternateActiveDirectoryPathsPageTitle {
            get {
                return Resources.RawResources.ModelingWizard_AlternateActiveDirectoryPathsPageTitle;
            }
        }

        public static string ModelingWizard_DomainControllerSelectionPageTitle {
            get {
                return Resources.RawResources.ModelingWizard_DomainControllerSelectionPageTitle;
            }
        }

        public static string ModelingWizard_FilterEvidenceSelectionsPageTitle {
            get {
                return Resources.RawResources.ModelingWizard_FilterEvidenceSelectionsPageTitle;
            }
        }

        public static string ModelingWizard_ResultsPageTitle {
            get {
                return Resources.RawResources.ModelingWizard_ResultsPageTitle;
            }
        }

        public static string ModelingWizard_SummaryPageTitle {
            get {
                return Resources.RawResources.ModelingWizard_SummaryPageTitle;
            }
        }

        public static string ModelingWizard_UserAndComputerSelectionPageTitle {
            get {
                return Resources.RawResources.ModelingWizard_UserAndComputerSelectionPageTitle;
            }
        }

        public static string ModelingWizard_WelcomePageTitle {
            get {
                return Resources.RawResources.ModelingWizard_WelcomePageTitle;
            }
        }

        public static string ModelingWizard_GpmcRsopWarning {
            get {
                return Resources.RawResources.ModelingWizard_GpmcRsopWarning;
            }
        }

        public static string DesktopKindPrivate {
            get {
                return Resources.RawResources.DesktopKindPrivate;
            }
        }

        public static string DesktopKindPrivateApp {
            get {
                return Resources.RawResources.DesktopKindPrivateApp;
            }
        }

        public static string DesktopKindShared {
            get {
                return Resources.RawResources.DesktopKindShared;
            }
        }

        public static string DesktopKindSharedApp {
            get {
                return Resources.RawResources.DesktopKindSharedApp;
            }
        }

        public static string ModelingWizard_NonAdminRsopWarning {
            get {
                return Resources.RawResources.ModelingWizard_NonAdminRsopWarning;
            }
        }

        public static string TemplatesList_Header {
            get {
                return Resources.RawResources.TemplatesList_Header;
            }
        }

        public static string TemplatesList_TypeColumn {
            get {
                return Resources.RawResources.TemplatesList_TypeColumn;
            }
        }

        public static string Templates_NewPolicyButton {
            get {
                return Resources.RawResources.Templates_NewPolicyButton;
            }
        }

        public static string Templates_NewTemplateButton {
            get {
                return Resources.RawResources.Templates_NewTemplateButton;
            }
        }

        public static string Templates_ActionsMenu {
            get {
                return Resources.RawResources.Templates_ActionsMenu;
            }
        }

        public static string Templates_ImportButton {
            get {
                return Resources.RawResources.Templates_ImportButton;
            }
        }

        public static string Templates_ExportButton {
            get {
                return Resources.RawResources.Templates_ExportButton;
            }
        }

        public static string Templates_PrerequisitesTabItem {
            get {
                return Resources.RawResources.Templates_PrerequisitesTabItem;
            }
        }

        public static string Templates_PropertiesTabItem {
            get {
                return Resources.RawResources.Templates_PropertiesTabItem;
            }
        }

        public static string Templates_SettingsListConfiguredSettingsColumn {
            get {
                return Resources.RawResources.Templates_SettingsListConfiguredSettingsColumn;
            }
        }

        public static string Templates_SettingsListValueColumn {
            get {
                return Resources.RawResources.Templates_SettingsListValueColumn;
            }
        }

        public static string Templates_SourceFactory {
            get {
                return Resources.RawResources.Templates_SourceFactory;
            }
        }

        public static string Templates_SourceUser {
            get {
                return Resources.RawResources.Templates_SourceUser;
            }
        }

        public static string TemplatesCompare_Header {
            get {
                return Resources.RawResources.TemplatesCompare_Header;
            }
        }

        public static string Templates_UserType {
            get {
                return Resources.RawResources.Templates_UserType;
            }
        }

        public static string Templates_ComputerType {
            get {
                return Resources.RawResources.Templates_ComputerType;
            }
        }

        public static string TemplateDetails_SettingsTabItem(int count) {
            return string.Format(Culture, Resources.RawResources.TemplateDetails_SettingsTabItem, count);
        }

        public static string Templates_DeleteTemplateCaption {
            get {
                return Resources.RawResources.Templates_DeleteTemplateCaption;
            }
        }

        public static string Templates_ExportDialogFilter {
            get {
                return Resources.RawResources.Templates_ExportDialogFilter;
            }
        }

        public static string Templates_ExportDialogTitle {
            get {
                return Resources.RawResources.Templates_ExportDialogTitle;
            }
        }

        public static string Templates_ImportDialogTitle {
            get {
                return Resources.RawResources.Templates_ImportDialogTitle;
            }
        }

        public static string Templates_ImportFailureDescription {
            get {
                return Resources.RawResources.Templates_ImportFailureDescription;
            }
        }

        public static string PolicyEditor_EnableCheckBoxRestartRequired {
            get {
                return Resources.RawResources.PolicyEditor_EnableCheckBoxRestartRequired;
            }
        }

        public static string PolicyEditor_CreateTemplatePageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_CreateTemplatePageInstructionText;
            }
        }

        public static string PolicyEditor_TemplateIdentityPageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_TemplateIdentityPageInstructionText;
            }
        }

        public static string PolicyEditor_TemplateSummaryPageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_TemplateSummaryPageInstructionText;
            }
        }

        public static string PolicyEditor_CreateTemplateDescription {
            get {
                return Resources.RawResources.PolicyEditor_CreateTemplateDescription;
            }
        }

        public static string PolicyEditor_CreateTemplateFailureDescription {
            get {
                return Resources.RawResources.PolicyEditor_CreateTemplateFailureDescription;
            }
        }

        public static string PolicyEditor_EditTemplateHeader {
            get {
                return Resources.RawResources.PolicyEditor_EditTemplateHeader;
            }
        }

        public static string PolicyEditor_EditTemplateTitle {
            get {
                return Resources.RawResources.PolicyEditor_EditTemplateTitle;
            }
        }

        public static string PolicyEditor_NewTemplateHeader {
            get {
                return Resources.RawResources.PolicyEditor_NewTemplateHeader;
            }
        }

        public static string PolicyEditor_NewTemplateTitle {
            get {
                return Resources.RawResources.PolicyEditor_NewTemplateTitle;
            }
        }

        public static string PolicyEditor_TemplateCustomizationPageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_TemplateCustomizationPageInstructionText;
            }
        }

        public static string PolicyEditor_TemplateFailurePageInstructionText {
            get {
                return Resources.RawResources.PolicyEditor_TemplateFailurePageInstructionText;
            }
        }

        public static string PolicyEditor_UpdateTemplateFailureDescription(string failureMessage) {
            return string.Format(Culture, Resources.RawResources.PolicyEditor_UpdateTemplateFailureDescription, failureMessage);
        }

        public static string PolicyEditor_UpdateTemplateProgressMessage {
            get {
                return Resources.RawResources.PolicyEditor_UpdateTemplateProgressMessage;
            }
        }

        public static string PolicyEditor_UpdateTemplateProgressTitle {
            get {
                return Resources.RawResources.PolicyEditor_UpdateTemplateProgressTitle;
            }
        }

        public static string PolicyEditor_FilterSummaryItemTextFormat(string name, int count) {
            return string.Format(Culture, Resources.RawResources.PolicyEditor_FilterSummaryItemTextFormat, name, count);
        }

        public static string PolicyEditor_FilterSummaryTextNone {
            get {
                return Resources.RawResources.PolicyEditor_FilterSummaryTextNone;
            }
        }

        public static string Policies_DefaultTemplateName(int count) {
            return string.Format(Culture, Resources.RawResources.Policies_DefaultTemplateName, count);
        }

        public static string PolicyEditor_NewPolicyBasedOnLabel {
            get {
                return Resources.RawResources.PolicyEditor_NewPolicyBasedOnLabel;
            }
        }

        public static string PolicyEditor_NewTemplateBaseOnLabel {
            get {
                return Resources.RawResources.PolicyEditor_NewTemplateBaseOnLabel;
            }
        }

        public static string PolicyEditor_Summary_BaseTemplateNameLabel {
            get {
                return Resources.RawResources.PolicyEditor_Summary_BaseTemplateNameLabel;
            }
        }

        public static string PolicyEditor_Summary_ConfiguredFiltersLabel {
            get {
                return Resources.RawResources.PolicyEditor_Summary_ConfiguredFiltersLabel;
            }
        }

        public static string PolicyEditor_Summary_ConfiguredSettingsLabel {
            get {
                return Resources.RawResources.PolicyEditor_Summary_ConfiguredSettingsLabel;
            }
        }

        public static string PolicyEditor_Summary_PolicyDescriptionLabel {
            get {
                return Resources.RawResources.PolicyEditor_Summary_PolicyDescriptionLabel;
            }
        }

        public static string PolicyEditor_TemplateCustomizationDisabledRadioButton {
            get {
                return Resources.RawResources.PolicyEditor_TemplateCustomizationDisabledRadioButton;
            }
        }

        public static string PolicyEditor_TemplateCustomizationEnabledRadioButton {
            get {
                return Resources.RawResources.PolicyEditor_TemplateCustomizationEnabledRadioButton;
            }
        }

        public static string PolicyEditor_TemplateDescriptionLabel {
            get {
                return Resources.RawResources.PolicyEditor_TemplateDescriptionLabel;
            }
        }

        public static string PolicyEditor_TemplateNameLabel {
            get {
                return Resources.RawResources.PolicyEditor_TemplateNameLabel;
            }
        }

        public static string Templates_SettingsListDefaultValueColumn {
            get {
                return Resources.RawResources.Templates_SettingsListDefaultValueColumn;
            }
        }

        public static string Policies_SaveAsTemplateButton {
            get {
                return Resources.RawResources.Policies_SaveAsTemplateButton;
            }
        }

        public static string Templates_ImportCollisionMessage(string name) {
            return string.Format(Culture, Resources.RawResources.Templates_ImportCollisionMessage, name);
        }

        public static string Templates_ImportOtherPhaseGPEditMessage {
            get {
                return Resources.RawResources.Templates_ImportOtherPhaseGPEditMessage;
            }
        }

        public static string Policies_SaveAsTemplateDialogTitle {
            get {
                return Resources.RawResources.Policies_SaveAsTemplateDialogTitle;
            }
        }

        public static string Policies_SaveAsTemplateSaveButton {
            get {
                return Resources.RawResources.Policies_SaveAsTemplateSaveButton;
            }
        }

        public static string Policies_SaveAsTemplateDescLabel {
            get {
                return Resources.RawResources.Policies_SaveAsTemplateDescLabel;
            }
        }

        public static string Policies_SaveAsTemplateNameLabel {
            get {
                return Resources.RawResources.Policies_SaveAsTemplateNameLabel;
            }
        }

        public static string Policies_SaveAsTemplateHeaderText {
            get {
                return Resources.RawResources.Policies_SaveAsTemplateHeaderText;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogButton {
            get {
                return Resources.RawResources.TemplatesCompare_CompareTemplatesDialogButton;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogDefaultsCheckbox {
            get {
                return Resources.RawResources.TemplatesCompare_CompareTemplatesDialogDefaultsCheckbox;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogHeader {
            get {
                return Resources.RawResources.TemplatesCompare_CompareTemplatesDialogHeader;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogPoliciesLabel {
            get {
                return Resources.RawResources.TemplatesCompare_CompareTemplatesDialogPoliciesLabel;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogTemplatesLabel {
            get {
                return Resources.RawResources.TemplatesCompare_CompareTemplatesDialogTemplatesLabel;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogTitle {
            get {
                return Resources.RawResources.TemplatesCompare_CompareTemplatesDialogTitle;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogError {
            get {
                return Resources.RawResources.TemplatesCompare_CompareTemplatesDialogError;
            }
        }

        public static string Templates_CompareViewButtonTooltip {
            get {
                return Resources.RawResources.Templates_CompareViewButtonTooltip;
            }
        }

        public static string Templates_ListViewButtonTooltip {
            get {
                return Resources.RawResources.Templates_ListViewButtonTooltip;
            }
        }

        public static string TemplateDetails_FiltersTabItem(int count) {
            return string.Format(Culture, Resources.RawResources.TemplateDetails_FiltersTabItem, count);
        }

        public static string ADScopeView_PoliciesHeaderText {
            get {
                return Resources.RawResources.ADScopeView_PoliciesHeaderText;
            }
        }

        public static string ADScopeView_TemplatesHeaderText {
            get {
                return Resources.RawResources.ADScopeView_TemplatesHeaderText;
            }
        }

        public static string TemplatesCompare_DefaultsColumnHeaderText {
            get {
                return Resources.RawResources.TemplatesCompare_DefaultsColumnHeaderText;
            }
        }

        public static string TemplatesPropTab_DescLabel {
            get {
                return Resources.RawResources.TemplatesPropTab_DescLabel;
            }
        }

        public static string TemplatesPropTab_ModifiedByLabel {
            get {
                return Resources.RawResources.TemplatesPropTab_ModifiedByLabel;
            }
        }

        public static string TemplatesPropTab_ModifiedOnLabel {
            get {
                return Resources.RawResources.TemplatesPropTab_ModifiedOnLabel;
            }
        }

        public static string TemplatesPropTab_SourceLabel {
            get {
                return Resources.RawResources.TemplatesPropTab_SourceLabel;
            }
        }

        public static string PolicyDetails_LiveWarning {
            get {
                return Resources.RawResources.PolicyDetails_LiveWarning;
            }
        }

        public static string TemplatesCompare_ComputerPhase {
            get {
                return Resources.RawResources.TemplatesCompare_ComputerPhase;
            }
        }

        public static string TemplatesCompare_UserPhase {
            get {
                return Resources.RawResources.TemplatesCompare_UserPhase;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogItemText(string name, string phase) {
            return string.Format(Culture, Resources.RawResources.TemplatesCompare_CompareTemplatesDialogItemText, name, phase);
        }

        public static string PolicyEditor_RemainingSteps1_Template {
            get {
                return Resources.RawResources.PolicyEditor_RemainingSteps1_Template;
            }
        }

        public static string ModelingWizard_AccessGatewayUseLabel {
            get {
                return Resources.RawResources.ModelingWizard_AccessGatewayUseLabel;
            }
        }

        public static string ModelingWizard_BranchRepeaterCheckBoxName {
            get {
                return Resources.RawResources.ModelingWizard_BranchRepeaterCheckBoxName;
            }
        }

        public static string ModelingWizard_BranchRepeaterLabel {
            get {
                return Resources.RawResources.ModelingWizard_BranchRepeaterLabel;
            }
        }

        public static string ModelingWizard_Summary_UseBranchRepeater {
            get {
                return Resources.RawResources.ModelingWizard_Summary_UseBranchRepeater;
            }
        }

        public static string Templates_ImportCollisionInternalNameMessage(string name) {
            return string.Format(Culture, Resources.RawResources.Templates_ImportCollisionInternalNameMessage, name);
        }

        public static string Templates_ImportCollisionReadOnlyMessage(string name) {
            return string.Format(Culture, Resources.RawResources.Templates_ImportCollisionReadOnlyMessage, name);
        }

        public static string TemplatesCompare_AddRemoveColumnsMenuItem {
            get {
                return Resources.RawResources.TemplatesCompare_AddRemoveColumnsMenuItem;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogListLabel {
            get {
                return Resources.RawResources.TemplatesCompare_CompareTemplatesDialogListLabel;
            }
        }

        public static string TemplatesCompare_CompareTemplatesDialogPoliciesGroup(int count) {
            return string.Format(Culture, Resources.RawResources.TemplatesCompare_CompareTemplatesDialogPoliciesGroup, count);
        }

        public static string TemplatesCompare_CompareTemplatesDialogTemplatesGroup(int count) {
            return string.Format(Culture, Resources.RawResources.TemplatesCompare_CompareTemplatesDialogTemplatesGroup, count);
        }

        public static string TemplatesCompare_ShowAllSettingsMenuItem {
            get {
                return Resources.RawResources.TemplatesCompare_ShowAllSettingsMenuItem;
            }
        }

        public static string PolicyEditor_Summary_PolicyNameLabel {
            get {
                return Resources.RawResources.PolicyEditor_Summary_PolicyNameLabel;
            }
        }

        public static string PolicyEditor_Summary_SummaryHeading {
            get {
                return Resources.RawResources.PolicyEditor_Summary_SummaryHeading;
            }
        }

        public static string ModelingWizard_ChooseComputerContainerCaption {
            get {
                return Resources.RawResources.ModelingWizard_ChooseComputerContainerCaption;
            }
        }

        public static string ModelingWizard_ChooseComputerContainerTitle {
            get {
                return Resources.RawResources.ModelingWizard_ChooseComputerContainerTitle;
            }
        }

        public static string ModelingWizard_ChooseUserContainerCaption {
            get {
                return Resources.RawResources.ModelingWizard_ChooseUserContainerCaption;
            }
        }

        public static string ModelingWizard_ChooseUserContainerTitle {
            get {
                return Resources.RawResources.ModelingWizard_ChooseUserContainerTitle;
            }
        }

        public static string Templates_CompareViewCommandString {
            get {
                return Resources.RawResources.Templates_CompareViewCommandString;
            }
        }

        public static string Templates_ListViewCommandString {
            get {
                return Resources.RawResources.Templates_ListViewCommandString;
            }
        }

        public static string TemplatesCompare_ShowCommonSettingsCommandString {
            get {
                return Resources.RawResources.TemplatesCompare_ShowCommonSettingsCommandString;
            }
        }

        public static string TopNode_MachinesTab {
            get {
                return Resources.RawResources.TopNode_MachinesTab;
            }
        }

        public static string TopNode_ModelingTab {
            get {
                return Resources.RawResources.TopNode_ModelingTab;
            }
        }

        public static string TopNode_TemplatesTab {
            get {
                return Resources.RawResources.TopNode_TemplatesTab;
            }
        }

        public static string TopNode_UsersTab {
            get {
                return Resources.RawResources.TopNode_UsersTab;
            }
        }

        public static string PolicyDetails_SettingCategoriesCheckbox {
            get {
                return Resources.RawResources.PolicyDetails_SettingCategoriesCheckbox;
            }
        }

        public static string PolicyDetails_SettingDefaultLabel {
            get {
                return Resources.RawResources.PolicyDetails_SettingDefaultLabel;
            }
        }

        public static string PolicyDetails_SettingDefaultsCheckbox {
            get {
                return Resources.RawResources.PolicyDetails_SettingDefaultsCheckbox;
            }
        }

        public static string PolicyDetails_SettingShowCheckboxesLabel {
            get {
                return Resources.RawResources.PolicyDetails_SettingShowCheckboxesLabel;
            }
        }

        public static string PolicyEditor_PageTitleCreate {
            get {
                return Resources.RawResources.PolicyEditor_PageTitleCreate;
            }
        }

        public static string PolicyEditor_PageTitleCustomization {
            get {
                return Resources.RawResources.PolicyEditor_PageTitleCustomization;
            }
        }

        public static string PolicyEditor_PageTitleFailure {
            get {
                return Resources.RawResources.PolicyEditor_PageTitleFailure;
            }
        }

        public static string PolicyEditor_PageTitleFilters {
            get {
                return Resources.RawResources.PolicyEditor_PageTitleFilters;
            }
        }

        public static string PolicyEditor_PageTitleIdentity {
            get {
                return Resources.RawResources.PolicyEditor_PageTitleIdentity;
            }
        }

        public static string PolicyEditor_PageTitleSettings {
            get {
                return Resources.RawResources.PolicyEditor_PageTitleSettings;
            }
        }

        public static string PolicyEditor_PageTitleSummary {
            get {
                return Resources.RawResources.PolicyEditor_PageTitleSummary;
            }
        }

        public static string TopNode_CompareTab {
            get {
                return Resources.RawResources.TopNode_CompareTab;
            }
        }

        public static string ModelingPopup_Title(string name) {
            return string.Format(Culture, Resources.RawResources.ModelingPopup_Title, name);
        }

        public static string ModelingWizard_AccountNotFound(string account) {
            return string.Format(Culture, Resources.RawResources.ModelingWizard_AccountNotFound, account);
        }

        public static string ModelingWizard_InvalidClientIPAddress(string address) {
            return string.Format(Culture, Resources.RawResources.ModelingWizard_InvalidClientIPAddress, address);
        }

        public static string ModelingWizard_ResultNodeName(string user, string computer) {
            return string.Format(Culture, Resources.RawResources.ModelingWizard_ResultNodeName, user, computer);
        }

        public static string StudioModeling_TimeAgo_DenominationDay(int days) {
            return string.Format(Culture, Resources.RawResources.StudioModeling_TimeAgo_DenominationDay, days);
        }

        public static string StudioModeling_TimeAgo_DenominationDays(int days) {
            return string.Format(Culture, Resources.RawResources.StudioModeling_TimeAgo_DenominationDays, days);
        }

        public static string StudioModeling_TimeAgo_DenominationHour(int hours) {
            return string.Format(Culture, Resources.RawResources.StudioModeling_TimeAgo_DenominationHour, hours);
        }

        public static string StudioModeling_TimeAgo_DenominationHours(int hours) {
            return string.Format(Culture, Resources.RawResources.StudioModeling_TimeAgo_DenominationHours, hours);
        }

        public static string StudioModeling_TimeAgo_DenominationMinute(int minutes) {
            return string.Format(Culture, Resources.RawResources.StudioModeling_TimeAgo_DenominationMinute, minutes);
        }

        public static string StudioModeling_TimeAgo_DenominationMinutes(int minutes) {
            return string.Format(Culture, Resources.RawResources.StudioModeling_TimeAgo_DenominationMinutes, minutes);
        }

        public static string StudioModeling_ComputerColumn {
            get {
                return Resources.RawResources.StudioModeling_ComputerColumn;
            }
        }

        public static string StudioModeling_LaunchWizardCommandString {
            get {
                return Resources.RawResources.StudioModeling_LaunchWizardCommandString;
            }
        }

        public static string StudioModeling_ViewReportCommandString {
            get {
                return Resources.RawResources.StudioModeling_ViewReportCommandString;
            }
        }

        public static string Templates_SettingsListPhaseColumn {
            get {
                return Resources.RawResources.Templates_SettingsListPhaseColumn;
            }
        }

        public static string PolicyEditor_FatalError {
            get {
                return Resources.RawResources.PolicyEditor_FatalError;
            }
        }

        public static string ErrorCouldNotGetDomain {
            get {
                return Resources.RawResources.ErrorCouldNotGetDomain;
            }
        }

        public static string WorkerGroupBrowser_HostUnreachable(string server) {
            return string.Format(Culture, Resources.RawResources.WorkerGroupBrowser_HostUnreachable, server);
        }

        public static string WorkerGroupBrowser_MachineIsNotXenAppCommandClient(string server) {
            return string.Format(Culture, Resources.RawResources.WorkerGroupBrowser_MachineIsNotXenAppCommandClient, server);
        }

        public static string WorkerGroupBrowser_RemotingServiceStopped(string server) {
            return string.Format(Culture, Resources.RawResources.WorkerGroupBrowser_RemotingServiceStopped, server);
        }

        public static string WorkerGroupBrowser_ServerIsNotXenAppCommandHost(string server) {
            return string.Format(Culture, Resources.RawResources.WorkerGroupBrowser_ServerIsNotXenAppCommandHost, server);
        }

        public static string AccessControlAccessCondition {
            get {
                return Resources.RawResources.AccessControlAccessCondition;
            }
        }

        public static string AccessControlAGFarmName {
            get {
                return Resources.RawResources.AccessControlAGFarmName;
            }
        }

        public static string AccessControlConnectionType {
            get {
                return Resources.RawResources.AccessControlConnectionType;
            }
        }

        public static string BranchRepeaterFilterElementEditor_Allow {
            get {
                return Resources.RawResources.BranchRepeaterFilterElementEditor_Allow;
            }
        }

        public static string BranchRepeaterFilterElementEditor_Deny {
            get {
                return Resources.RawResources.BranchRepeaterFilterElementEditor_Deny;
            }
        }

        public static string BranchRepeaterFilterElementEditor_ModeLabel {
            get {
                return Resources.RawResources.BranchRepeaterFilterElementEditor_ModeLabel;
            }
        }

        public static string ClientIPClientIPAddress {
            get {
                return Resources.RawResources.ClientIPClientIPAddress;
            }
        }

        public static string ClientNameClientName {
            get {
                return Resources.RawResources.ClientNameClientName;
            }
        }

        public static string DesktopGroupController {
            get {
                return Resources.RawResources.DesktopGroupController;
            }
        }

        public static string DesktopGroupDesktopGroup {
            get {
                return Resources.RawResources.DesktopGroupDesktopGroup;
            }
        }

        public static string DesktopKindLabel {
            get {
                return Resources.RawResources.DesktopKindLabel;
            }
        }

        public static string DesktopTagController {
            get {
                return Resources.RawResources.DesktopTagController;
            }
        }

        public static string DesktopTagLabel {
            get {
                return Resources.RawResources.DesktopTagLabel;
            }
        }

        public static string OrgUnitBrowseButton {
            get {
                return Resources.RawResources.OrgUnitBrowseButton;
            }
        }

        public static string OrgUnitOrgUnitLabel {
            get {
                return Resources.RawResources.OrgUnitOrgUnitLabel;
            }
        }

        public static string ServerGroupFilterEdit_BrowseButtonText {
            get {
                return Resources.RawResources.ServerGroupFilterEdit_BrowseButtonText;
            }
        }

        public static string ServerGroupFilterEdit_Label {
            get {
                return Resources.RawResources.ServerGroupFilterEdit_Label;
            }
        }

        public static string UserBrowseButton {
            get {
                return Resources.RawResources.UserBrowseButton;
            }
        }

        public static string UserUserOrGroupName {
            get {
                return Resources.RawResources.UserUserOrGroupName;
            }
        }

        public static string WorkerGroupBrowser_WorkerGroupRoot {
            get {
                return Resources.RawResources.WorkerGroupBrowser_WorkerGroupRoot;
            }
        }

        public static string WorkerGroupBrowser_AcceptText {
            get {
                return Resources.RawResources.WorkerGroupBrowser_AcceptText;
            }
        }

        public static string WorkerGroupBrowser_CancelText {
            get {
                return Resources.RawResources.WorkerGroupBrowser_CancelText;
            }
        }

        public static string WorkerGroupBrowser_GoButtonText {
            get {
                return Resources.RawResources.WorkerGroupBrowser_GoButtonText;
            }
        }

        public static string WorkerGroupBrowser_GridViewDescHeader {
            get {
                return Resources.RawResources.WorkerGroupBrowser_GridViewDescHeader;
            }
        }

        public static string WorkerGroupBrowser_GridViewNameHeader {
            get {
                return Resources.RawResources.WorkerGroupBrowser_GridViewNameHeader;
            }
        }

        public static string WorkerGroupBrowser_HelpInformation {
            get {
                return Resources.RawResources.WorkerGroupBrowser_HelpInformation;
            }
        }

        public static string WorkerGroupBrowser_SelectableItemsLabel {
            get {
                return Resources.RawResources.WorkerGroupBrowser_SelectableItemsLabel;
            }
        }

        public static string WorkerGroupBrowser_SelectedItemLabel {
            get {
                return Resources.RawResources.WorkerGroupBrowser_SelectedItemLabel;
            }
        }

        public static string WorkerGroupBrowser_ServerLabel {
            get {
                return Resources.RawResources.WorkerGroupBrowser_ServerLabel;
            }
        }

        public static string WorkerGroupBrowser_TreeHeaderLabel {
            get {
                return Resources.RawResources.WorkerGroupBrowser_TreeHeaderLabel;
            }
        }

        public static string WorkerGroupBrowser_WindowTitle {
            get {
                return Resources.RawResources.WorkerGroupBrowser_WindowTitle;
            }
        }

        /// <summary>
        ///   Wrapper class for the localizable UI strings. This allows the localizable strings to be placed in Resources.resx even when the strings do not take any parameters. 
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "3.6.2.3")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public sealed class RawResources {
            private RawResources() {
            }

            public static string FilterEditor_AddFilterElementButton {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_AddFilterElementButton", Culture);
                }
            }

            public static string FilterEditor_EditFilterElementButton {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_EditFilterElementButton", Culture);
                }
            }

            public static string FilterEditor_EditHeader {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_EditHeader", Culture);
                }
            }

            public static string FilterEditor_EditTitle {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_EditTitle", Culture);
                }
            }

            public static string FilterEditor_FilterElementDisabled {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_FilterElementDisabled", Culture);
                }
            }

            public static string FilterEditor_FilterElementEnabled {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_FilterElementEnabled", Culture);
                }
            }

            public static string FilterEditor_FilterElementsLabel {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_FilterElementsLabel", Culture);
                }
            }

            public static string FilterEditor_NewHeader {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_NewHeader", Culture);
                }
            }

            public static string FilterEditor_NewTitle {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_NewTitle", Culture);
                }
            }

            public static string FilterEditor_RemoveFilterElementButton {
                get {
                    return Resources.ResourceManager.GetString("FilterEditor_RemoveFilterElementButton", Culture);
                }
            }

            public static string FilterElementEditor_Allow {
                get {
                    return Resources.ResourceManager.GetString("FilterElementEditor_Allow", Culture);
                }
            }

            public static string FilterElementEditor_CommentLabel {
                get {
                    return Resources.ResourceManager.GetString("FilterElementEditor_CommentLabel", Culture);
                }
            }

            public static string FilterElementEditor_Deny {
                get {
                    return Resources.ResourceManager.GetString("FilterElementEditor_Deny", Culture);
                }
            }

            public static string FilterElementEditor_EditHeader {
                get {
                    return Resources.ResourceManager.GetString("FilterElementEditor_EditHeader", Culture);
                }
            }

            public static string FilterElementEditor_EditTitle {
                get {
                    return Resources.ResourceManager.GetString("FilterElementEditor_EditTitle", Culture);
                }
            }

            public static string FilterElementEditor_EnableCheckBox {
                get {
                    return Resources.ResourceManager.GetString("FilterElementEditor_EnableCheckBox", Culture);
                }
            }

            public static string FilterElementEditor_NewHeader {
                get {
                    return Resources.ResourceManager.GetString("FilterElementEditor_NewHeader", Culture);
                }
            }

            public static string FilterElementEditor_NewTitle {
                get {
                    return Resources.ResourceManager.GetString("FilterElementEditor_NewTitle", Culture);
                }
            }

            public static string GpmcModeling_ComputerColumn {
                get {
                    return Resources.ResourceManager.GetString("GpmcModeling_ComputerColumn", Culture);
                }
            }

            public static string GpmcModeling_LastRefreshTimeColumn {
                get {
                    return Resources.ResourceManager.GetString("GpmcModeling_LastRefreshTimeColumn", Culture);
                }
            }

            public static string GpmcModeling_NameColumn {
                get {
                    return Resources.ResourceManager.GetString("GpmcModeling_NameColumn", Culture);
                }
            }

            public static string GpmcModeling_UserColumn {
                get {
                    return Resources.ResourceManager.GetString("GpmcModeling_UserColumn", Culture);
                }
            }

            public static string GpmcQueryResultScopeNode_DeleteNodeCaption {
                get {
                    return Resources.ResourceManager.GetString("GpmcQueryResultScopeNode_DeleteNodeCaption", Culture);
                }
            }

            public static string GpmcQueryResultScopeNode_DeleteNodeText {
                get {
                    return Resources.ResourceManager.GetString("GpmcQueryResultScopeNode_DeleteNodeText", Culture);
                }
            }

            public static string GpmcQueryResultScopeNode_ViewDescriptionDisplayName {
                get {
                    return Resources.ResourceManager.GetString("GpmcQueryResultScopeNode_ViewDescriptionDisplayName", Culture);
                }
            }

            public static string GpmcScopeNode_DisplayName {
                get {
                    return Resources.ResourceManager.GetString("GpmcScopeNode_DisplayName", Culture);
                }
            }

            public static string GpmcScopeNode_ModelingWizardActionDescription {
                get {
                    return Resources.ResourceManager.GetString("GpmcScopeNode_ModelingWizardActionDescription", Culture);
                }
            }

            public static string GpmcScopeNode_ModelingWizardActionDisplayName {
                get {
                    return Resources.ResourceManager.GetString("GpmcScopeNode_ModelingWizardActionDisplayName", Culture);
                }
            }

            public static string Main_CancelButton {
                get {
                    return Resources.ResourceManager.GetString("Main_CancelButton", Culture);
                }
            }

            public static string Main_MessageBoxCaption {
                get {
                    return Resources.ResourceManager.GetString("Main_MessageBoxCaption", Culture);
                }
            }

            public static string Main_OKButton {
                get {
                    return Resources.ResourceManager.GetString("Main_OKButton", Culture);
                }
            }

            public static string Main_TaskProcessorMessage {
                get {
                    return Resources.ResourceManager.GetString("Main_TaskProcessorMessage", Culture);
                }
            }

            public static string Main_TaskProcessorTitle {
                get {
                    return Resources.ResourceManager.GetString("Main_TaskProcessorTitle", Culture);
                }
            }

            public static string Policies_ComputerPoliciesHeader {
                get {
                    return Resources.ResourceManager.GetString("Policies_ComputerPoliciesHeader", Culture);
                }
            }

            public static string Policies_ComputerPoliciesSearchHint {
                get {
                    return Resources.ResourceManager.GetString("Policies_ComputerPoliciesSearchHint", Culture);
                }
            }

            public static string Policies_DecreasePriorityButton {
                get {
                    return Resources.ResourceManager.GetString("Policies_DecreasePriorityButton", Culture);
                }
            }

            public static string Policies_DeleteButton {
                get {
                    return Resources.ResourceManager.GetString("Policies_DeleteButton", Culture);
                }
            }

            public static string Policies_DeletePolicyCaption {
                get {
                    return Resources.ResourceManager.GetString("Policies_DeletePolicyCaption", Culture);
                }
            }

            public static string Policies_DeletePolicyText {
                get {
                    return Resources.ResourceManager.GetString("Policies_DeletePolicyText", Culture);
                }
            }

            public static string Policies_DescriptionColumn {
                get {
                    return Resources.ResourceManager.GetString("Policies_DescriptionColumn", Culture);
                }
            }

            public static string Policies_DisableButton {
                get {
                    return Resources.ResourceManager.GetString("Policies_DisableButton", Culture);
                }
            }

            public static string Policies_EditButton {
                get {
                    return Resources.ResourceManager.GetString("Policies_EditButton", Culture);
                }
            }

            public static string Policies_EnableButton {
                get {
                    return Resources.ResourceManager.GetString("Policies_EnableButton", Culture);
                }
            }

            public static string Policies_EnabledColumn {
                get {
                    return Resources.ResourceManager.GetString("Policies_EnabledColumn", Culture);
                }
            }

            public static string Policies_IncreasePriorityButton {
                get {
                    return Resources.ResourceManager.GetString("Policies_IncreasePriorityButton", Culture);
                }
            }

            public static string Policies_NameColumn {
                get {
                    return Resources.ResourceManager.GetString("Policies_NameColumn", Culture);
                }
            }

            public static string Policies_NewButton {
                get {
                    return Resources.ResourceManager.GetString("Policies_NewButton", Culture);
                }
            }

            public static string Policies_PoliciesHeader {
                get {
                    return Resources.ResourceManager.GetString("Policies_PoliciesHeader", Culture);
                }
            }

            public static string Policies_PoliciesLabel {
                get {
                    return Resources.ResourceManager.GetString("Policies_PoliciesLabel", Culture);
                }
            }

            public static string Policies_PoliciesSearchHint {
                get {
                    return Resources.ResourceManager.GetString("Policies_PoliciesSearchHint", Culture);
                }
            }

            public static string Policies_PriorityColumn {
                get {
                    return Resources.ResourceManager.GetString("Policies_PriorityColumn", Culture);
                }
            }

            public static string Policies_UserPoliciesHeader {
                get {
                    return Resources.ResourceManager.GetString("Policies_UserPoliciesHeader", Culture);
                }
            }

            public static string Policies_UserPoliciesSearchHint {
                get {
                    return Resources.ResourceManager.GetString("Policies_UserPoliciesSearchHint", Culture);
                }
            }

            public static string Policies_PolicyTemplateSearchHint {
                get {
                    return Resources.ResourceManager.GetString("Policies_PolicyTemplateSearchHint", Culture);
                }
            }

            public static string PolicyDetails_ActiveFiltersCategory {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ActiveFiltersCategory", Culture);
                }
            }

            public static string PolicyDetails_ActiveFiltersLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ActiveFiltersLabel", Culture);
                }
            }

            public static string PolicyDetails_ActiveSettingsCategory {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ActiveSettingsCategory", Culture);
                }
            }

            public static string PolicyDetails_ActiveSettingsLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ActiveSettingsLabel", Culture);
                }
            }

            public static string PolicyDetails_AddFilterLink {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_AddFilterLink", Culture);
                }
            }

            public static string PolicyDetails_AddSettingLink {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_AddSettingLink", Culture);
                }
            }

            public static string PolicyDetails_AllFiltersCategory {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_AllFiltersCategory", Culture);
                }
            }

            public static string PolicyDetails_AllSettingsCategory {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_AllSettingsCategory", Culture);
                }
            }

            public static string PolicyDetails_EditFilterLink {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_EditFilterLink", Culture);
                }
            }

            public static string PolicyDetails_EditSettingLink {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_EditSettingLink", Culture);
                }
            }

            public static string PolicyDetails_FilterCategoriesLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_FilterCategoriesLabel", Culture);
                }
            }

            public static string PolicyDetails_FiltersLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_FiltersLabel", Culture);
                }
            }

            public static string PolicyDetails_FiltersTabItem {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_FiltersTabItem", Culture);
                }
            }

            public static string PolicyDetails_RemoveFilterCaption {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_RemoveFilterCaption", Culture);
                }
            }

            public static string PolicyDetails_RemoveFilterLink {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_RemoveFilterLink", Culture);
                }
            }

            public static string PolicyDetails_RemoveFilterText {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_RemoveFilterText", Culture);
                }
            }

            public static string PolicyDetails_RemoveSettingCaption {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_RemoveSettingCaption", Culture);
                }
            }

            public static string PolicyDetails_RemoveSettingLink {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_RemoveSettingLink", Culture);
                }
            }

            public static string PolicyDetails_RemoveSettingText {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_RemoveSettingText", Culture);
                }
            }

            public static string PolicyDetails_SearchHint {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_SearchHint", Culture);
                }
            }

            public static string PolicyDetails_SettingCategoriesLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_SettingCategoriesLabel", Culture);
                }
            }

            public static string PolicyDetails_SettingsLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_SettingsLabel", Culture);
                }
            }

            public static string PolicyDetails_SettingsTabItem {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_SettingsTabItem", Culture);
                }
            }

            public static string PolicyDetails_SummaryTabItem {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_SummaryTabItem", Culture);
                }
            }

            public static string PolicyDetails_UnfilteredPolicyFiltersNote {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_UnfilteredPolicyFiltersNote", Culture);
                }
            }

            public static string PolicyDetails_ZeroOrMultiplePoliciesSelected {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ZeroOrMultiplePoliciesSelected", Culture);
                }
            }

            public static string PolicyEditor_CreateDescription {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_CreateDescription", Culture);
                }
            }

            public static string PolicyEditor_CreatePageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_CreatePageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_DescriptionLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_DescriptionLabel", Culture);
                }
            }

            public static string PolicyEditor_EditHeader {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_EditHeader", Culture);
                }
            }

            public static string PolicyEditor_EditTitle {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_EditTitle", Culture);
                }
            }

            public static string PolicyEditor_EnableCheckBox {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_EnableCheckBox", Culture);
                }
            }

            public static string PolicyEditor_EnableDescription {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_EnableDescription", Culture);
                }
            }

            public static string PolicyEditor_EnablePageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_EnablePageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_ErrorLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_ErrorLabel", Culture);
                }
            }

            public static string PolicyEditor_CreateFailureDescription {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_CreateFailureDescription", Culture);
                }
            }

            public static string PolicyEditor_FailurePageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_FailurePageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_FiltersPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_FiltersPageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_IdentityPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_IdentityPageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_NameLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_NameLabel", Culture);
                }
            }

            public static string PolicyEditor_NewHeader {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_NewHeader", Culture);
                }
            }

            public static string PolicyEditor_NewTitle {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_NewTitle", Culture);
                }
            }

            public static string PolicyEditor_RemainingSteps {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_RemainingSteps", Culture);
                }
            }

            public static string PolicyEditor_RemainingSteps1 {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_RemainingSteps1", Culture);
                }
            }

            public static string PolicyEditor_RemainingSteps2 {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_RemainingSteps2", Culture);
                }
            }

            public static string PolicyEditor_RemainingSteps3 {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_RemainingSteps3", Culture);
                }
            }

            public static string PolicyEditor_RestartButton {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_RestartButton", Culture);
                }
            }

            public static string PolicyEditor_CreateButton {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_CreateButton", Culture);
                }
            }

            public static string PolicyEditor_SettingsPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_SettingsPageInstructionText", Culture);
                }
            }

            public static string SettingEditor_CommentTabItem {
                get {
                    return Resources.ResourceManager.GetString("SettingEditor_CommentTabItem", Culture);
                }
            }

            public static string SettingEditor_EditTitle {
                get {
                    return Resources.ResourceManager.GetString("SettingEditor_EditTitle", Culture);
                }
            }

            public static string SettingEditor_HelpTabItem {
                get {
                    return Resources.ResourceManager.GetString("SettingEditor_HelpTabItem", Culture);
                }
            }

            public static string SettingEditor_NewTitle {
                get {
                    return Resources.ResourceManager.GetString("SettingEditor_NewTitle", Culture);
                }
            }

            public static string SettingEditor_UseDefaultValueCheckBox {
                get {
                    return Resources.ResourceManager.GetString("SettingEditor_UseDefaultValueCheckBox", Culture);
                }
            }

            public static string ModelingWizard_AdvancedSimulationOptionsPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AdvancedSimulationOptionsPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_AlternateActiveDirectoryPathsPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AlternateActiveDirectoryPathsPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_ComputerSecurityGroupsPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ComputerSecurityGroupsPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_DomainControllerSelectionPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_DomainControllerSelectionPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_FilterEvidenceSelectionsPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_FilterEvidenceSelectionsPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_SummaryPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_SummaryPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_UserAndComputerSelectionPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_UserAndComputerSelectionPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_UserSecurityGroupsPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_UserSecurityGroupsPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_WmiFiltersForComputersPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_WmiFiltersForComputersPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_WmiFiltersForUsersPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_WmiFiltersForUsersPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0001 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0001", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0002 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0002", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0003 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0003", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0004 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0004", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0005 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0005", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0006 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0006", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0007 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0007", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0008 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0008", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0009 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0009", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0010 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0010", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0011 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0011", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0012 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0012", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0013 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0013", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0014 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0014", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0015 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0015", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0016 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0016", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0017 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0017", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0018 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0018", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0020 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0020", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0021 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0021", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0022 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0022", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0023 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0023", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0024 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0024", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0025 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0025", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0026 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0026", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0027 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0027", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0028 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0028", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0029 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0029", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0030 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0030", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0031 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0031", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0032 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0032", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0033 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0033", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0034 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0034", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0035 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0035", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0036 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0036", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0037 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0037", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0038 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0038", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0039 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0039", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0040 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0040", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0041 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0041", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0042 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0042", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0043 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0043", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0044 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0044", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0045 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0045", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0046 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0046", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0047 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0047", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0048 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0048", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0049 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0049", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0050 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0050", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0051 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0051", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0052 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0052", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0053 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0053", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0054 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0054", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0055 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0055", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0056 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0056", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0057 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0057", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0058 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0058", Culture);
                }
            }

            public static string ModelingWizard_SkipToFinalPageLabel {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_SkipToFinalPageLabel", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0060 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0060", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0061 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0061", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0062 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0062", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0063 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0063", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0064 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0064", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0065 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0065", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0066 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0066", Culture);
                }
            }

            public static string ModelingWizard_AccessGatewayGroupBoxHeader {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AccessGatewayGroupBoxHeader", Culture);
                }
            }

            public static string ModelingWizard_AccessGatewayCheckBoxName {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AccessGatewayCheckBoxName", Culture);
                }
            }

            public static string ModelingWizard_AccessGatewayFarmNameLabel {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AccessGatewayFarmNameLabel", Culture);
                }
            }

            public static string ModelingWizard_AccessGatewayTagsLabel {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AccessGatewayTagsLabel", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0071 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0071", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0072 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0072", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0074 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0074", Culture);
                }
            }

            public static string ModelingWizard_Xaml_0075 {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Xaml_0075", Culture);
                }
            }

            public static string ModelingWizard_Site_None {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Site_None", Culture);
                }
            }

            public static string ModelingWizard_Summary_AccessGatewayFarmName {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_AccessGatewayFarmName", Culture);
                }
            }

            public static string ModelingWizard_Summary_AccessGatewayInUse {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_AccessGatewayInUse", Culture);
                }
            }

            public static string ModelingWizard_Summary_AccessGatewayTags {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_AccessGatewayTags", Culture);
                }
            }

            public static string ModelingWizard_Summary_ClientIPAddress {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_ClientIPAddress", Culture);
                }
            }

            public static string ModelingWizard_Summary_ClientName {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_ClientName", Culture);
                }
            }

            public static string ModelingWizard_Summary_ComputerContainer {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_ComputerContainer", Culture);
                }
            }

            public static string ModelingWizard_Summary_ComputerLocation {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_ComputerLocation", Culture);
                }
            }

            public static string ModelingWizard_Summary_ComputerName {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_ComputerName", Culture);
                }
            }

            public static string ModelingWizard_Summary_DesktopGroup {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_DesktopGroup", Culture);
                }
            }

            public static string ModelingWizard_Summary_DesktopKind {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_DesktopKind", Culture);
                }
            }

            public static string ModelingWizard_Summary_DesktopTags {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_DesktopTags", Culture);
                }
            }

            public static string ModelingWizard_Summary_LoopbackMode {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_LoopbackMode", Culture);
                }
            }

            public static string ModelingWizard_Summary_LoopbackMode_Merge {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_LoopbackMode_Merge", Culture);
                }
            }

            public static string ModelingWizard_Summary_LoopbackMode_None {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_LoopbackMode_None", Culture);
                }
            }

            public static string ModelingWizard_Summary_LoopbackMode_Replace {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_LoopbackMode_Replace", Culture);
                }
            }

            public static string ModelingWizard_Summary_No {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_No", Culture);
                }
            }

            public static string ModelingWizard_Summary_NotSpecified {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_NotSpecified", Culture);
                }
            }

            public static string ModelingWizard_Summary_SiteName {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_SiteName", Culture);
                }
            }

            public static string ModelingWizard_Summary_SlowNetworkSimulation {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_SlowNetworkSimulation", Culture);
                }
            }

            public static string ModelingWizard_Summary_UserContainer {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_UserContainer", Culture);
                }
            }

            public static string ModelingWizard_Summary_UserLocation {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_UserLocation", Culture);
                }
            }

            public static string ModelingWizard_Summary_UserName {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_UserName", Culture);
                }
            }

            public static string ModelingWizard_Summary_UserSecurityGroups {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_UserSecurityGroups", Culture);
                }
            }

            public static string ModelingWizard_Summary_WmiFiltersForUsers {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_WmiFiltersForUsers", Culture);
                }
            }

            public static string ModelingWizard_Summary_WmiFiltersForUsers_AllLinkedTrue {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_WmiFiltersForUsers_AllLinkedTrue", Culture);
                }
            }

            public static string ModelingWizard_Summary_WorkerGroups {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_WorkerGroups", Culture);
                }
            }

            public static string ModelingWizard_Summary_Yes {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_Yes", Culture);
                }
            }

            public static string ModelingWizard_Title {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Title", Culture);
                }
            }

            public static string Policies_DefaultPolicyName {
                get {
                    return Resources.ResourceManager.GetString("Policies_DefaultPolicyName", Culture);
                }
            }

            public static string ModelingWizard_Summary_SelectionColumn {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_SelectionColumn", Culture);
                }
            }

            public static string ModelingWizard_Summary_SettingsColumn {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_SettingsColumn", Culture);
                }
            }

            public static string Main_True {
                get {
                    return Resources.ResourceManager.GetString("Main_True", Culture);
                }
            }

            public static string Main_False {
                get {
                    return Resources.ResourceManager.GetString("Main_False", Culture);
                }
            }

            public static string FilterElementEditor_ModeLabel {
                get {
                    return Resources.ResourceManager.GetString("FilterElementEditor_ModeLabel", Culture);
                }
            }

            public static string ModelingWizard_AccessDenied {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AccessDenied", Culture);
                }
            }

            public static string ModelingWizard_MessageBoxError_Caption {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_MessageBoxError_Caption", Culture);
                }
            }

            public static string ModelingWizard_CloseButton {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_CloseButton", Culture);
                }
            }

            public static string ModelingWizard_RunButton {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_RunButton", Culture);
                }
            }

            public static string ModelingWizard_DomainControllerSelection_NameColumn {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_DomainControllerSelection_NameColumn", Culture);
                }
            }

            public static string ModelingWizard_DomainControllerSelection_SiteColumn {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_DomainControllerSelection_SiteColumn", Culture);
                }
            }

            public static string ModelingWizard_UserAndComputerSelection_ComputerInformationGroupHeader {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_UserAndComputerSelection_ComputerInformationGroupHeader", Culture);
                }
            }

            public static string ModelingWizard_UserAndComputerSelection_UserInformationGroupHeader {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_UserAndComputerSelection_UserInformationGroupHeader", Culture);
                }
            }

            public static string FontFamilyName {
                get {
                    return Resources.ResourceManager.GetString("FontFamilyName", Culture);
                }
            }

            public static string ModelingTagsSelector_Title {
                get {
                    return Resources.ResourceManager.GetString("ModelingTagsSelector_Title", Culture);
                }
            }

            public static string ModelingWizard_ChooseDesktopTagsButton {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ChooseDesktopTagsButton", Culture);
                }
            }

            public static string PolicyDetails_ProductSelector_All {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ProductSelector_All", Culture);
                }
            }

            public static string PolicyDetails_ProductSelector_None {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ProductSelector_None", Culture);
                }
            }

            public static string PolicyDetails_ProductSelector_Multiple {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ProductSelector_Multiple", Culture);
                }
            }

            public static string ADScopeNode_DisplayName {
                get {
                    return Resources.ResourceManager.GetString("ADScopeNode_DisplayName", Culture);
                }
            }

            public static string PolicyDetails_ProductSelector_SingleProductAllVersions {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ProductSelector_SingleProductAllVersions", Culture);
                }
            }

            public static string PolicyDetails_ProductSelector_SingleProductMultipleVersions {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ProductSelector_SingleProductMultipleVersions", Culture);
                }
            }

            public static string PolicyDetails_ProductSelector_SingleProductSingleVersion {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ProductSelector_SingleProductSingleVersion", Culture);
                }
            }

            public static string PolicyDetails_ProductSelector_FiltersLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ProductSelector_FiltersLabel", Culture);
                }
            }

            public static string PolicyDetails_ProductSelector_SettingsLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_ProductSelector_SettingsLabel", Culture);
                }
            }

            public static string DesktopModelingTagsSelector_TagsLabel {
                get {
                    return Resources.ResourceManager.GetString("DesktopModelingTagsSelector_TagsLabel", Culture);
                }
            }

            public static string PolicyEditor_FiltersPropertySheetPageTitle {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_FiltersPropertySheetPageTitle", Culture);
                }
            }

            public static string ModelingWizard_Controller {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Controller", Culture);
                }
            }

            public static string PolicyEditor_IdentityPropertySheetPageTitle {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_IdentityPropertySheetPageTitle", Culture);
                }
            }

            public static string ModelingWizard_ControllerInformation {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ControllerInformation", Culture);
                }
            }

            public static string PolicyEditor_SettingsPropertySheetPageTitle {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_SettingsPropertySheetPageTitle", Culture);
                }
            }

            public static string PolicyEditor_UpdateFailureDescription {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_UpdateFailureDescription", Culture);
                }
            }

            public static string PolicyEditor_UpdateProgressMessage {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_UpdateProgressMessage", Culture);
                }
            }

            public static string PolicyEditor_UpdateProgressTitle {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_UpdateProgressTitle", Culture);
                }
            }

            public static string ModelingResults_ComputerPoliciesHeader {
                get {
                    return Resources.ResourceManager.GetString("ModelingResults_ComputerPoliciesHeader", Culture);
                }
            }

            public static string ModelingResults_UserPoliciesHeader {
                get {
                    return Resources.ResourceManager.GetString("ModelingResults_UserPoliciesHeader", Culture);
                }
            }

            public static string ModelingWizard_WelcomePageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_WelcomePageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_ResultsPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ResultsPageInstructionText", Culture);
                }
            }

            public static string ModelingWizard_AdvancedSimulationOptionsPageTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AdvancedSimulationOptionsPageTitle", Culture);
                }
            }

            public static string ModelingWizard_AlternateActiveDirectoryPathsPageTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AlternateActiveDirectoryPathsPageTitle", Culture);
                }
            }

            public static string ModelingWizard_DomainControllerSelectionPageTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_DomainControllerSelectionPageTitle", Culture);
                }
            }

            public static string ModelingWizard_FilterEvidenceSelectionsPageTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_FilterEvidenceSelectionsPageTitle", Culture);
                }
            }

            public static string ModelingWizard_ResultsPageTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ResultsPageTitle", Culture);
                }
            }

            public static string ModelingWizard_SummaryPageTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_SummaryPageTitle", Culture);
                }
            }

            public static string ModelingWizard_UserAndComputerSelectionPageTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_UserAndComputerSelectionPageTitle", Culture);
                }
            }

            public static string ModelingWizard_WelcomePageTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_WelcomePageTitle", Culture);
                }
            }

            public static string ModelingWizard_GpmcRsopWarning {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_GpmcRsopWarning", Culture);
                }
            }

            public static string DesktopKindPrivate {
                get {
                    return Resources.ResourceManager.GetString("DesktopKindPrivate", Culture);
                }
            }

            public static string DesktopKindPrivateApp {
                get {
                    return Resources.ResourceManager.GetString("DesktopKindPrivateApp", Culture);
                }
            }

            public static string DesktopKindShared {
                get {
                    return Resources.ResourceManager.GetString("DesktopKindShared", Culture);
                }
            }

            public static string DesktopKindSharedApp {
                get {
                    return Resources.ResourceManager.GetString("DesktopKindSharedApp", Culture);
                }
            }

            public static string ModelingWizard_NonAdminRsopWarning {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_NonAdminRsopWarning", Culture);
                }
            }

            public static string TemplatesList_Header {
                get {
                    return Resources.ResourceManager.GetString("TemplatesList_Header", Culture);
                }
            }

            public static string TemplatesList_TypeColumn {
                get {
                    return Resources.ResourceManager.GetString("TemplatesList_TypeColumn", Culture);
                }
            }

            public static string Templates_NewPolicyButton {
                get {
                    return Resources.ResourceManager.GetString("Templates_NewPolicyButton", Culture);
                }
            }

            public static string Templates_NewTemplateButton {
                get {
                    return Resources.ResourceManager.GetString("Templates_NewTemplateButton", Culture);
                }
            }

            public static string Templates_ActionsMenu {
                get {
                    return Resources.ResourceManager.GetString("Templates_ActionsMenu", Culture);
                }
            }

            public static string Templates_ImportButton {
                get {
                    return Resources.ResourceManager.GetString("Templates_ImportButton", Culture);
                }
            }

            public static string Templates_ExportButton {
                get {
                    return Resources.ResourceManager.GetString("Templates_ExportButton", Culture);
                }
            }

            public static string Templates_PrerequisitesTabItem {
                get {
                    return Resources.ResourceManager.GetString("Templates_PrerequisitesTabItem", Culture);
                }
            }

            public static string Templates_PropertiesTabItem {
                get {
                    return Resources.ResourceManager.GetString("Templates_PropertiesTabItem", Culture);
                }
            }

            public static string Templates_SettingsListConfiguredSettingsColumn {
                get {
                    return Resources.ResourceManager.GetString("Templates_SettingsListConfiguredSettingsColumn", Culture);
                }
            }

            public static string Templates_SettingsListValueColumn {
                get {
                    return Resources.ResourceManager.GetString("Templates_SettingsListValueColumn", Culture);
                }
            }

            public static string Templates_SourceFactory {
                get {
                    return Resources.ResourceManager.GetString("Templates_SourceFactory", Culture);
                }
            }

            public static string Templates_SourceUser {
                get {
                    return Resources.ResourceManager.GetString("Templates_SourceUser", Culture);
                }
            }

            public static string TemplatesCompare_Header {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_Header", Culture);
                }
            }

            public static string Templates_UserType {
                get {
                    return Resources.ResourceManager.GetString("Templates_UserType", Culture);
                }
            }

            public static string Templates_ComputerType {
                get {
                    return Resources.ResourceManager.GetString("Templates_ComputerType", Culture);
                }
            }

            public static string TemplateDetails_SettingsTabItem {
                get {
                    return Resources.ResourceManager.GetString("TemplateDetails_SettingsTabItem", Culture);
                }
            }

            public static string Templates_DeleteTemplateCaption {
                get {
                    return Resources.ResourceManager.GetString("Templates_DeleteTemplateCaption", Culture);
                }
            }

            public static string Templates_ExportDialogFilter {
                get {
                    return Resources.ResourceManager.GetString("Templates_ExportDialogFilter", Culture);
                }
            }

            public static string Templates_ExportDialogTitle {
                get {
                    return Resources.ResourceManager.GetString("Templates_ExportDialogTitle", Culture);
                }
            }

            public static string Templates_ImportDialogTitle {
                get {
                    return Resources.ResourceManager.GetString("Templates_ImportDialogTitle", Culture);
                }
            }

            public static string Templates_ImportFailureDescription {
                get {
                    return Resources.ResourceManager.GetString("Templates_ImportFailureDescription", Culture);
                }
            }

            public static string PolicyEditor_EnableCheckBoxRestartRequired {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_EnableCheckBoxRestartRequired", Culture);
                }
            }

            public static string PolicyEditor_CreateTemplatePageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_CreateTemplatePageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_TemplateIdentityPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_TemplateIdentityPageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_TemplateSummaryPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_TemplateSummaryPageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_CreateTemplateDescription {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_CreateTemplateDescription", Culture);
                }
            }

            public static string PolicyEditor_CreateTemplateFailureDescription {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_CreateTemplateFailureDescription", Culture);
                }
            }

            public static string PolicyEditor_EditTemplateHeader {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_EditTemplateHeader", Culture);
                }
            }

            public static string PolicyEditor_EditTemplateTitle {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_EditTemplateTitle", Culture);
                }
            }

            public static string PolicyEditor_NewTemplateHeader {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_NewTemplateHeader", Culture);
                }
            }

            public static string PolicyEditor_NewTemplateTitle {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_NewTemplateTitle", Culture);
                }
            }

            public static string PolicyEditor_TemplateCustomizationPageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_TemplateCustomizationPageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_TemplateFailurePageInstructionText {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_TemplateFailurePageInstructionText", Culture);
                }
            }

            public static string PolicyEditor_UpdateTemplateFailureDescription {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_UpdateTemplateFailureDescription", Culture);
                }
            }

            public static string PolicyEditor_UpdateTemplateProgressMessage {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_UpdateTemplateProgressMessage", Culture);
                }
            }

            public static string PolicyEditor_UpdateTemplateProgressTitle {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_UpdateTemplateProgressTitle", Culture);
                }
            }

            public static string PolicyEditor_FilterSummaryItemTextFormat {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_FilterSummaryItemTextFormat", Culture);
                }
            }

            public static string PolicyEditor_FilterSummaryTextNone {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_FilterSummaryTextNone", Culture);
                }
            }

            public static string Policies_DefaultTemplateName {
                get {
                    return Resources.ResourceManager.GetString("Policies_DefaultTemplateName", Culture);
                }
            }

            public static string PolicyEditor_NewPolicyBasedOnLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_NewPolicyBasedOnLabel", Culture);
                }
            }

            public static string PolicyEditor_NewTemplateBaseOnLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_NewTemplateBaseOnLabel", Culture);
                }
            }

            public static string PolicyEditor_Summary_BaseTemplateNameLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_Summary_BaseTemplateNameLabel", Culture);
                }
            }

            public static string PolicyEditor_Summary_ConfiguredFiltersLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_Summary_ConfiguredFiltersLabel", Culture);
                }
            }

            public static string PolicyEditor_Summary_ConfiguredSettingsLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_Summary_ConfiguredSettingsLabel", Culture);
                }
            }

            public static string PolicyEditor_Summary_PolicyDescriptionLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_Summary_PolicyDescriptionLabel", Culture);
                }
            }

            public static string PolicyEditor_TemplateCustomizationDisabledRadioButton {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_TemplateCustomizationDisabledRadioButton", Culture);
                }
            }

            public static string PolicyEditor_TemplateCustomizationEnabledRadioButton {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_TemplateCustomizationEnabledRadioButton", Culture);
                }
            }

            public static string PolicyEditor_TemplateDescriptionLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_TemplateDescriptionLabel", Culture);
                }
            }

            public static string PolicyEditor_TemplateNameLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_TemplateNameLabel", Culture);
                }
            }

            public static string Templates_SettingsListDefaultValueColumn {
                get {
                    return Resources.ResourceManager.GetString("Templates_SettingsListDefaultValueColumn", Culture);
                }
            }

            public static string Policies_SaveAsTemplateButton {
                get {
                    return Resources.ResourceManager.GetString("Policies_SaveAsTemplateButton", Culture);
                }
            }

            public static string Templates_ImportCollisionMessage {
                get {
                    return Resources.ResourceManager.GetString("Templates_ImportCollisionMessage", Culture);
                }
            }

            public static string Templates_ImportOtherPhaseGPEditMessage {
                get {
                    return Resources.ResourceManager.GetString("Templates_ImportOtherPhaseGPEditMessage", Culture);
                }
            }

            public static string Policies_SaveAsTemplateDialogTitle {
                get {
                    return Resources.ResourceManager.GetString("Policies_SaveAsTemplateDialogTitle", Culture);
                }
            }

            public static string Policies_SaveAsTemplateSaveButton {
                get {
                    return Resources.ResourceManager.GetString("Policies_SaveAsTemplateSaveButton", Culture);
                }
            }

            public static string Policies_SaveAsTemplateDescLabel {
                get {
                    return Resources.ResourceManager.GetString("Policies_SaveAsTemplateDescLabel", Culture);
                }
            }

            public static string Policies_SaveAsTemplateNameLabel {
                get {
                    return Resources.ResourceManager.GetString("Policies_SaveAsTemplateNameLabel", Culture);
                }
            }

            public static string Policies_SaveAsTemplateHeaderText {
                get {
                    return Resources.ResourceManager.GetString("Policies_SaveAsTemplateHeaderText", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogButton {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogButton", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogDefaultsCheckbox {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogDefaultsCheckbox", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogHeader {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogHeader", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogPoliciesLabel {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogPoliciesLabel", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogTemplatesLabel {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogTemplatesLabel", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogTitle {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogTitle", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogError {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogError", Culture);
                }
            }

            public static string Templates_CompareViewButtonTooltip {
                get {
                    return Resources.ResourceManager.GetString("Templates_CompareViewButtonTooltip", Culture);
                }
            }

            public static string Templates_ListViewButtonTooltip {
                get {
                    return Resources.ResourceManager.GetString("Templates_ListViewButtonTooltip", Culture);
                }
            }

            public static string TemplateDetails_FiltersTabItem {
                get {
                    return Resources.ResourceManager.GetString("TemplateDetails_FiltersTabItem", Culture);
                }
            }

            public static string ADScopeView_PoliciesHeaderText {
                get {
                    return Resources.ResourceManager.GetString("ADScopeView_PoliciesHeaderText", Culture);
                }
            }

            public static string ADScopeView_TemplatesHeaderText {
                get {
                    return Resources.ResourceManager.GetString("ADScopeView_TemplatesHeaderText", Culture);
                }
            }

            public static string TemplatesCompare_DefaultsColumnHeaderText {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_DefaultsColumnHeaderText", Culture);
                }
            }

            public static string TemplatesPropTab_DescLabel {
                get {
                    return Resources.ResourceManager.GetString("TemplatesPropTab_DescLabel", Culture);
                }
            }

            public static string TemplatesPropTab_ModifiedByLabel {
                get {
                    return Resources.ResourceManager.GetString("TemplatesPropTab_ModifiedByLabel", Culture);
                }
            }

            public static string TemplatesPropTab_ModifiedOnLabel {
                get {
                    return Resources.ResourceManager.GetString("TemplatesPropTab_ModifiedOnLabel", Culture);
                }
            }

            public static string TemplatesPropTab_SourceLabel {
                get {
                    return Resources.ResourceManager.GetString("TemplatesPropTab_SourceLabel", Culture);
                }
            }

            public static string PolicyDetails_LiveWarning {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_LiveWarning", Culture);
                }
            }

            public static string TemplatesCompare_ComputerPhase {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_ComputerPhase", Culture);
                }
            }

            public static string TemplatesCompare_UserPhase {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_UserPhase", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogItemText {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogItemText", Culture);
                }
            }

            public static string PolicyEditor_RemainingSteps1_Template {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_RemainingSteps1_Template", Culture);
                }
            }

            public static string ModelingWizard_AccessGatewayUseLabel {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AccessGatewayUseLabel", Culture);
                }
            }

            public static string ModelingWizard_BranchRepeaterCheckBoxName {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_BranchRepeaterCheckBoxName", Culture);
                }
            }

            public static string ModelingWizard_BranchRepeaterLabel {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_BranchRepeaterLabel", Culture);
                }
            }

            public static string ModelingWizard_Summary_UseBranchRepeater {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_Summary_UseBranchRepeater", Culture);
                }
            }

            public static string Templates_ImportCollisionInternalNameMessage {
                get {
                    return Resources.ResourceManager.GetString("Templates_ImportCollisionInternalNameMessage", Culture);
                }
            }

            public static string Templates_ImportCollisionReadOnlyMessage {
                get {
                    return Resources.ResourceManager.GetString("Templates_ImportCollisionReadOnlyMessage", Culture);
                }
            }

            public static string TemplatesCompare_AddRemoveColumnsMenuItem {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_AddRemoveColumnsMenuItem", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogListLabel {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogListLabel", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogPoliciesGroup {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogPoliciesGroup", Culture);
                }
            }

            public static string TemplatesCompare_CompareTemplatesDialogTemplatesGroup {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_CompareTemplatesDialogTemplatesGroup", Culture);
                }
            }

            public static string TemplatesCompare_ShowAllSettingsMenuItem {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_ShowAllSettingsMenuItem", Culture);
                }
            }

            public static string PolicyEditor_Summary_PolicyNameLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_Summary_PolicyNameLabel", Culture);
                }
            }

            public static string PolicyEditor_Summary_SummaryHeading {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_Summary_SummaryHeading", Culture);
                }
            }

            public static string ModelingWizard_ChooseComputerContainerCaption {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ChooseComputerContainerCaption", Culture);
                }
            }

            public static string ModelingWizard_ChooseComputerContainerTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ChooseComputerContainerTitle", Culture);
                }
            }

            public static string ModelingWizard_ChooseUserContainerCaption {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ChooseUserContainerCaption", Culture);
                }
            }

            public static string ModelingWizard_ChooseUserContainerTitle {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ChooseUserContainerTitle", Culture);
                }
            }

            public static string Templates_CompareViewCommandString {
                get {
                    return Resources.ResourceManager.GetString("Templates_CompareViewCommandString", Culture);
                }
            }

            public static string Templates_ListViewCommandString {
                get {
                    return Resources.ResourceManager.GetString("Templates_ListViewCommandString", Culture);
                }
            }

            public static string TemplatesCompare_ShowCommonSettingsCommandString {
                get {
                    return Resources.ResourceManager.GetString("TemplatesCompare_ShowCommonSettingsCommandString", Culture);
                }
            }

            public static string TopNode_MachinesTab {
                get {
                    return Resources.ResourceManager.GetString("TopNode_MachinesTab", Culture);
                }
            }

            public static string TopNode_ModelingTab {
                get {
                    return Resources.ResourceManager.GetString("TopNode_ModelingTab", Culture);
                }
            }

            public static string TopNode_TemplatesTab {
                get {
                    return Resources.ResourceManager.GetString("TopNode_TemplatesTab", Culture);
                }
            }

            public static string TopNode_UsersTab {
                get {
                    return Resources.ResourceManager.GetString("TopNode_UsersTab", Culture);
                }
            }

            public static string PolicyDetails_SettingCategoriesCheckbox {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_SettingCategoriesCheckbox", Culture);
                }
            }

            public static string PolicyDetails_SettingDefaultLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_SettingDefaultLabel", Culture);
                }
            }

            public static string PolicyDetails_SettingDefaultsCheckbox {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_SettingDefaultsCheckbox", Culture);
                }
            }

            public static string PolicyDetails_SettingShowCheckboxesLabel {
                get {
                    return Resources.ResourceManager.GetString("PolicyDetails_SettingShowCheckboxesLabel", Culture);
                }
            }

            public static string PolicyEditor_PageTitleCreate {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_PageTitleCreate", Culture);
                }
            }

            public static string PolicyEditor_PageTitleCustomization {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_PageTitleCustomization", Culture);
                }
            }

            public static string PolicyEditor_PageTitleFailure {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_PageTitleFailure", Culture);
                }
            }

            public static string PolicyEditor_PageTitleFilters {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_PageTitleFilters", Culture);
                }
            }

            public static string PolicyEditor_PageTitleIdentity {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_PageTitleIdentity", Culture);
                }
            }

            public static string PolicyEditor_PageTitleSettings {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_PageTitleSettings", Culture);
                }
            }

            public static string PolicyEditor_PageTitleSummary {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_PageTitleSummary", Culture);
                }
            }

            public static string TopNode_CompareTab {
                get {
                    return Resources.ResourceManager.GetString("TopNode_CompareTab", Culture);
                }
            }

            public static string ModelingPopup_Title {
                get {
                    return Resources.ResourceManager.GetString("ModelingPopup_Title", Culture);
                }
            }

            public static string ModelingWizard_AccountNotFound {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_AccountNotFound", Culture);
                }
            }

            public static string ModelingWizard_InvalidClientIPAddress {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_InvalidClientIPAddress", Culture);
                }
            }

            public static string ModelingWizard_ResultNodeName {
                get {
                    return Resources.ResourceManager.GetString("ModelingWizard_ResultNodeName", Culture);
                }
            }

            public static string StudioModeling_TimeAgo_DenominationDay {
                get {
                    return Resources.ResourceManager.GetString("StudioModeling_TimeAgo_DenominationDay", Culture);
                }
            }

            public static string StudioModeling_TimeAgo_DenominationDays {
                get {
                    return Resources.ResourceManager.GetString("StudioModeling_TimeAgo_DenominationDays", Culture);
                }
            }

            public static string StudioModeling_TimeAgo_DenominationHour {
                get {
                    return Resources.ResourceManager.GetString("StudioModeling_TimeAgo_DenominationHour", Culture);
                }
            }

            public static string StudioModeling_TimeAgo_DenominationHours {
                get {
                    return Resources.ResourceManager.GetString("StudioModeling_TimeAgo_DenominationHours", Culture);
                }
            }

            public static string StudioModeling_TimeAgo_DenominationMinute {
                get {
                    return Resources.ResourceManager.GetString("StudioModeling_TimeAgo_DenominationMinute", Culture);
                }
            }

            public static string StudioModeling_TimeAgo_DenominationMinutes {
                get {
                    return Resources.ResourceManager.GetString("StudioModeling_TimeAgo_DenominationMinutes", Culture);
                }
            }

            public static string StudioModeling_ComputerColumn {
                get {
                    return Resources.ResourceManager.GetString("StudioModeling_ComputerColumn", Culture);
                }
            }

            public static string StudioModeling_LaunchWizardCommandString {
                get {
                    return Resources.ResourceManager.GetString("StudioModeling_LaunchWizardCommandString", Culture);
                }
            }

            public static string StudioModeling_ViewReportCommandString {
                get {
                    return Resources.ResourceManager.GetString("StudioModeling_ViewReportCommandString", Culture);
                }
            }

            public static string Templates_SettingsListPhaseColumn {
                get {
                    return Resources.ResourceManager.GetString("Templates_SettingsListPhaseColumn", Culture);
                }
            }

            public static string PolicyEditor_FatalError {
                get {
                    return Resources.ResourceManager.GetString("PolicyEditor_FatalError", Culture);
                }
            }

            public static string ErrorCouldNotGetDomain {
                get {
                    return Resources.ResourceManager.GetString("ErrorCouldNotGetDomain", Culture);
                }
            }

            public static string WorkerGroupBrowser_HostUnreachable {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_HostUnreachable", Culture);
                }
            }

            public static string WorkerGroupBrowser_MachineIsNotXenAppCommandClient {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_MachineIsNotXenAppCommandClient", Culture);
                }
            }

            public static string WorkerGroupBrowser_RemotingServiceStopped {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_RemotingServiceStopped", Culture);
                }
            }

            public static string WorkerGroupBrowser_ServerIsNotXenAppCommandHost {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_ServerIsNotXenAppCommandHost", Culture);
                }
            }

            public static string AccessControlAccessCondition {
                get {
                    return Resources.ResourceManager.GetString("AccessControlAccessCondition", Culture);
                }
            }

            public static string AccessControlAGFarmName {
                get {
                    return Resources.ResourceManager.GetString("AccessControlAGFarmName", Culture);
                }
            }

            public static string AccessControlConnectionType {
                get {
                    return Resources.ResourceManager.GetString("AccessControlConnectionType", Culture);
                }
            }

            public static string BranchRepeaterFilterElementEditor_Allow {
                get {
                    return Resources.ResourceManager.GetString("BranchRepeaterFilterElementEditor_Allow", Culture);
                }
            }

            public static string BranchRepeaterFilterElementEditor_Deny {
                get {
                    return Resources.ResourceManager.GetString("BranchRepeaterFilterElementEditor_Deny", Culture);
                }
            }

            public static string BranchRepeaterFilterElementEditor_ModeLabel {
                get {
                    return Resources.ResourceManager.GetString("BranchRepeaterFilterElementEditor_ModeLabel", Culture);
                }
            }

            public static string ClientIPClientIPAddress {
                get {
                    return Resources.ResourceManager.GetString("ClientIPClientIPAddress", Culture);
                }
            }

            public static string ClientNameClientName {
                get {
                    return Resources.ResourceManager.GetString("ClientNameClientName", Culture);
                }
            }

            public static string DesktopGroupController {
                get {
                    return Resources.ResourceManager.GetString("DesktopGroupController", Culture);
                }
            }

            public static string DesktopGroupDesktopGroup {
                get {
                    return Resources.ResourceManager.GetString("DesktopGroupDesktopGroup", Culture);
                }
            }

            public static string DesktopKindLabel {
                get {
                    return Resources.ResourceManager.GetString("DesktopKindLabel", Culture);
                }
            }

            public static string DesktopTagController {
                get {
                    return Resources.ResourceManager.GetString("DesktopTagController", Culture);
                }
            }

            public static string DesktopTagLabel {
                get {
                    return Resources.ResourceManager.GetString("DesktopTagLabel", Culture);
                }
            }

            public static string OrgUnitBrowseButton {
                get {
                    return Resources.ResourceManager.GetString("OrgUnitBrowseButton", Culture);
                }
            }

            public static string OrgUnitOrgUnitLabel {
                get {
                    return Resources.ResourceManager.GetString("OrgUnitOrgUnitLabel", Culture);
                }
            }

            public static string ServerGroupFilterEdit_BrowseButtonText {
                get {
                    return Resources.ResourceManager.GetString("ServerGroupFilterEdit_BrowseButtonText", Culture);
                }
            }

            public static string ServerGroupFilterEdit_Label {
                get {
                    return Resources.ResourceManager.GetString("ServerGroupFilterEdit_Label", Culture);
                }
            }

            public static string UserBrowseButton {
                get {
                    return Resources.ResourceManager.GetString("UserBrowseButton", Culture);
                }
            }

            public static string UserUserOrGroupName {
                get {
                    return Resources.ResourceManager.GetString("UserUserOrGroupName", Culture);
                }
            }

            public static string WorkerGroupBrowser_WorkerGroupRoot {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_WorkerGroupRoot", Culture);
                }
            }

            public static string WorkerGroupBrowser_AcceptText {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_AcceptText", Culture);
                }
            }

            public static string WorkerGroupBrowser_CancelText {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_CancelText", Culture);
                }
            }

            public static string WorkerGroupBrowser_GoButtonText {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_GoButtonText", Culture);
                }
            }

            public static string WorkerGroupBrowser_GridViewDescHeader {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_GridViewDescHeader", Culture);
                }
            }

            public static string WorkerGroupBrowser_GridViewNameHeader {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_GridViewNameHeader", Culture);
                }
            }

            public static string WorkerGroupBrowser_HelpInformation {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_HelpInformation", Culture);
                }
            }

            public static string WorkerGroupBrowser_SelectableItemsLabel {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_SelectableItemsLabel", Culture);
                }
            }

            public static string WorkerGroupBrowser_SelectedItemLabel {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_SelectedItemLabel", Culture);
                }
            }

            public static string WorkerGroupBrowser_ServerLabel {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_ServerLabel", Culture);
                }
            }

            public static string WorkerGroupBrowser_TreeHeaderLabel {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_TreeHeaderLabel", Culture);
                }
            }

            public static string WorkerGroupBrowser_WindowTitle {
                get {
                    return Resources.ResourceManager.GetString("WorkerGroupBrowser_WindowTitle", Culture);
                }
            }
        }
    }
}
