// Stand-in for the Microsoft Management Console 3.0 managed API (Microsoft.ManagementConsole.dll):
// the installer base class a snap-in assembly derives from, so that InstallUtil registers its
// snap-ins with the console. It is not the real console's installer.
using System;
using System.Collections;
using System.Configuration.Install;
using Microsoft.Win32;

namespace Microsoft.ManagementConsole
{
    /// <summary>
    /// Registers every class of the installer's assembly that carries SnapInSettingsAttribute:
    /// the snap-in under the console's SnapIns key and, for each ExtendsNodeTypeAttribute, as a
    /// namespace extension of that node type.
    /// </summary>
    public class SnapInInstaller : Installer
    {
        private const string ConsoleKey = @"SOFTWARE\Microsoft\MMC";

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            foreach (var type in GetType().Assembly.GetTypes())
            {
                if (!(Attribute.GetCustomAttribute(type, typeof(SnapInSettingsAttribute)) is SnapInSettingsAttribute settings))
                    continue;
                var id = "FX:" + settings.Guid.ToString("B");
                using (var key = Registry.LocalMachine.CreateSubKey(ConsoleKey + @"\SnapIns\" + id))
                {
                    key.SetValue("NameString", settings.DisplayName ?? type.Name);
                    key.SetValue("Description", settings.Description ?? string.Empty);
                    key.SetValue("Provider", settings.Vendor ?? string.Empty);
                    key.SetValue("Type", type.AssemblyQualifiedName);
                    key.SetValue("ApplicationBase", AppDomain.CurrentDomain.BaseDirectory);
                }

                foreach (ExtendsNodeTypeAttribute extends in type.GetCustomAttributes(typeof(ExtendsNodeTypeAttribute), false))
                {
                    using (var key = Registry.LocalMachine.CreateSubKey(NameSpaceKey(extends.NodeType)))
                        key.SetValue(id, settings.DisplayName ?? type.Name);
                }
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            foreach (var type in GetType().Assembly.GetTypes())
            {
                if (!(Attribute.GetCustomAttribute(type, typeof(SnapInSettingsAttribute)) is SnapInSettingsAttribute settings))
                    continue;
                var id = "FX:" + settings.Guid.ToString("B");
                Registry.LocalMachine.DeleteSubKeyTree(ConsoleKey + @"\SnapIns\" + id, false);
                foreach (ExtendsNodeTypeAttribute extends in type.GetCustomAttributes(typeof(ExtendsNodeTypeAttribute), false))
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(NameSpaceKey(extends.NodeType), true))
                        key?.DeleteValue(id, false);
                }
            }
        }

        private static string NameSpaceKey(Guid nodeType)
        {
            return ConsoleKey + @"\NodeTypes\" + nodeType.ToString("B") + @"\Extensions\NameSpace";
        }
    }
}
