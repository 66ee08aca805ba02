namespace Obrotro.GroupPolicy.GpmcSnapin.Images
{
	/// <summary>
	/// The header images of the snap-in's dialogs.
	/// </summary>
	public enum ImageId
	{
		PolicyManagement,
		Policy,
		Setting,
		Filter,
		FilterElement
	}
}
