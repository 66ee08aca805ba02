namespace Obrotro.GroupPolicy.DataModel
{
	/// <summary>
	/// The kind of Group Policy object a scope belongs to.
	/// </summary>
	public enum GpoType
	{
		Local,
		ActiveDirectory,
		ActiveDirectoryCheckForNewer
	}

	/// <summary>
	/// The state of a setting in a policy or template.
	/// </summary>
	public enum State
	{
		NotConfigured,
		/// <summary>An edit copy of a setting that was not configured: the setting is being added.</summary>
		New,
		Enabled,
		/// <summary>Configured to use the setting's default value.</summary>
		Disabled
	}
}
