/*
 * Holds an immutable pair of a name and a site name, both fixed at construction.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public class DomainCtrlInfo
    {
        public DomainCtrlInfo(string name, string siteName)
        {
            Name = name;
            SiteName = siteName;
        }

        public string Name { get; }

        public string SiteName { get; }
    }
}
