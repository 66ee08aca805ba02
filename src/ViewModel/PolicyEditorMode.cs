/*
 * Five values naming which kind of policy or template editing session is running.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
	public enum PolicyEditorMode
	{
		NewPolicy,
		NewPolicyFromTemplate,
		EditPolicy,
		NewTemplateFromTemplate,
		EditTemplate
	}
}
