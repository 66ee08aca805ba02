using System;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.Dialogs
{
    /// <summary>
    /// Checks for the command tools, locally through Windows Installer and on a server through WMI.
    /// Each check returns null on success or a message to show.
    /// </summary>
    public static class ValidateServer
    {
        [DllImport("msi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int MsiEnumProducts(int iProductIndex,
            StringBuilder lpProductBuf);

        [DllImport("msi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int MsiGetProductInfo(string product, string property, [Out] StringBuilder valueBuf,
            ref int len);

        enum MsiError
        {
            Success = 0
        };

        /// <summary>
        /// Name resolution failing returns a message, but a WMI connect or query failure throws to
        /// the caller.
        /// </summary>
        public static string IsServerXenAppCommandHost(string server)
        {
            Log.Tracer.TraceInformation("ValidateServer.cs-36 " + server);
            server = server.Trim();
            try
            {
                // Used only to check that the name resolves; the addresses are not used.
                Dns.GetHostAddresses(server);   //Dns.GetHostByName(server) is obsolete
            }
            catch (Exception ex)
            {
                Log.Tracer.TraceError("ValidateServer.cs-44 " + ex.Message);
                return Resources.WorkerGroupBrowser_HostUnreachable(server);
            }

            ManagementScope managementScope = new ManagementScope(@"\\" + server + @"\root\cimv2");
            managementScope.Connect();

            //*DO NOT REMOVE THE FOLLOWING*
            //In a VDA machine, there're two services which contain the string "remoting", one of them is named "ObrotroXenAppCommandsRemoting", 
            //but it can be started on any machine that the XenApp Commands Client is installed, while XenApp Commands Remoting is a service running on VDA only.
            //Also, there're two network adapters called "Obrotro XenApp Commands Remoting Adapter" in a VDA machine, but like the service, they're installed and enabled by XenApp Commands Client as well.
            //The "ObrotroXenAppCommandsRemoting" ServiceName can be used later in validation.
            ObjectQuery serviceQuery = new ObjectQuery("SELECT * FROM Win32_Service");
            using (ManagementObjectSearcher serviceSearcher = new ManagementObjectSearcher(managementScope, serviceQuery))
            using (ManagementObjectCollection services = serviceSearcher.Get())
            {
                foreach (ManagementObject service in services)
                {
                    // Only the service name is matched, because other services and adapters with
                    // similar names also exist on machines with only the client installed.
                    if (string.Compare(service["Name"].ToString(), "ObrotroXenAppCommandsRemoting", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        if (!(bool)service["Started"])
                        {
                            Log.Tracer.TraceExit("ValidateServer.cs-59");
                            return Resources.WorkerGroupBrowser_RemotingServiceStopped(server);
                        }
                        Log.Tracer.TraceExit("ValidateServer.cs-62");
                        return null;
                    }
                }
            }

            Log.Tracer.TraceExit("ValidateServer.cs-68");
            return Resources.WorkerGroupBrowser_ServerIsNotXenAppCommandHost(server);
        }

        public static string IsMachineXenAppCommandClient()
        {
            Log.Tracer.TraceInformation("ValidateServer.cs-80");
            // MsiEnumProducts returns nonzero once the index passes the last product, which ends
            // the loop; sb holds one product code per pass.
            int i = 0;
            StringBuilder sb = new StringBuilder(39);
            while (MsiEnumProducts(i, sb) == (int)MsiError.Success)
            {
                StringBuilder valueStr = new StringBuilder(255);
                // len is passed by reference, and on return the installer sets it to the length of
                // the value.
                int len = 255;
                if (MsiGetProductInfo(sb.ToString(), "InstalledProductName", valueStr, ref len) == (int)MsiError.Success)
                {
                    //From 7.13 the tool name is changed to Obrotro XenApp Commands Client
                    if (string.Compare(valueStr.ToString(), "Obrotro XenApp Commands", StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(valueStr.ToString(), "Obrotro XenApp Commands Client", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        int versionLength = 40;
                        StringBuilder versionBuffer = new StringBuilder(versionLength);
                        if (MsiGetProductInfo(sb.ToString(), "Version", versionBuffer, ref versionLength) == (int)MsiError.Success)
                        {
                            // The installed version is a packed integer with the major part in the
                            // top byte and the minor part in the next byte; 0x06050000 gives 6.5,
                            // which passes the check.
                            Int32 packedVersion = Convert.ToInt32(versionBuffer.ToString());
                            Version v = new Version((packedVersion >> 24) & 0xFF, (packedVersion >> 16) & 0xFF); //Version= (product value >> 24) . (product value >> 16). None following values
                            if (v.Major > 6 || (v.Major == 6 && v.Minor >= 5))
                            {
                                Log.Tracer.TraceExit(String.Format("ValidateServer.cs-103 {0} {1}", v.Major, v.Minor));
                                return null;
                            }
                        }
                        Log.Tracer.TraceExit("ValidateServer.cs-107");
                        // The first product with a matching name decides the result; later
                        // products are not checked.
                        return Resources.WorkerGroupBrowser_MachineIsNotXenAppCommandClient(Environment.MachineName);
                    }
                }
                i++;
            }
            Log.Tracer.TraceExit("ValidateServer.cs-114");
            return Resources.WorkerGroupBrowser_MachineIsNotXenAppCommandClient(Environment.MachineName);
        }
    }
}
