/*
 * Checks that a WorkerGroupNode built on a runspace with the Obrotro.XenApp.Commands snap-in
 * loaded reports the folders and worker groups written to the XML file named by
 * StandInDescription.
 */
namespace Obrotro.GroupPolicy.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Management.Automation.Runspaces;
	using System.Management.Automation.StandIn;
	using Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.Dialogs;
	using Xunit;

	public class WorkerGroupBrowserTests
	{
		[Fact]
		public void AFolderListsItsChildFoldersAndWorkerGroupsFromTheCommandHost()
		{
			var file = Path.GetTempFileName();
			// Inside the farm's WorkerGroups folder, All sits at the top level with a description,
			// and Web sits in the Sales subfolder with none.
			File.WriteAllText(file, "<servers><server name='farm'><folder name='WorkerGroups'>"
				+ "<workerGroup name='All' description='Every server' /><folder name='Sales'><workerGroup name='Web' /></folder>"
				+ "</folder></server></servers>");
			StandInDescription.DescriptionFile = file;

			// The runspace is set up as the worker-group browser does it.
			using (var runspace = RunspaceFactory.CreateRunspace())
			{
				runspace.Open();
				var addSnapIn = new Command("Add-PSSnapIn");
				addSnapIn.Parameters.Add(new CommandParameter("Name", "Obrotro.XenApp.Commands"));
				using (var pipeline = runspace.CreatePipeline())
				{
					pipeline.Commands.Add(addSnapIn);
					// The snap-in is loaded before the node is created.
					pipeline.Invoke();
				}

				var root = new WorkerGroupNode("farm", runspace, IntPtr.Zero);
				var sales = Assert.Single(root.ChildFolders);
				Assert.Equal("Sales", sales.Name);
				Assert.Equal("Every server", Assert.Single(root.WorkerGroups).Description);
				var web = Assert.Single(sales.WorkerGroups);
				// Web has no description attribute, so Description is expected to be null, and its
				// path joins the folder names from WorkerGroups down with slashes.
				Assert.Equal(("WorkerGroups/Sales/Web", null), (web.Path, web.Description));
			}
		}
	}
}
