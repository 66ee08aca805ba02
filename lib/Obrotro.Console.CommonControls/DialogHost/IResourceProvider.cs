/*
 * Finds a resource object by its key.
 */
namespace Obrotro.Console.CommonControls.DialogHost
{
	public interface IResourceProvider
	{
		object FindResource(string key);
	}
}
