namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    /// <summary>
    /// Provides filter instance for the policy editor.
    /// </summary>
    public sealed class PolicyEditorSetup
    {
        /// <summary>
        /// Provides mode of editing in which we open the editor.
        /// </summary>
        public PolicyEditorMode Mode { get; set; }
        /// <summary>
        /// Provides filter instance on which we are performing the editing.
        /// </summary>
        public Obrotro.GroupPolicy.DataModel.FilterSetBase FilterSet { get; set; }
    }
}
