using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceModel;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace Obrotro.GroupPolicy.GpmcSnapin.InteropSnapin
{
    // This is a non-relevant interface that is required to register as a snapin
    [Guid("DEE7041B-401E-44c3-ACBD-09C1295B2E41")]
    [ComVisible(true)]
    public class InteropSnapin : IComponentData
    {
        /// <summary>
        /// Shared by all snap-in instances, so IDs stay unique across them; reset to 0 only when
        /// the last instance is destroyed.
        /// </summary>
        private static int _nextId;
        private static ServiceHost _host;
        /// <summary>
        /// Count of Initialize calls not yet matched by Destroy; the shared host closes when it
        /// drops back to zero.
        /// </summary>
        private static int _init;

        /// <summary>
        /// Per instance, keyed by the node pointer MMC passes in, so a node clicked again keeps its
        /// first ID.
        /// </summary>
        private readonly Dictionary<IntPtr, int> _ids = new Dictionary<IntPtr, int>();

        public InteropSnapin()
        {
            Log.Tracer.TraceInformation("InteropSnapin.cs-23");
        }

        #region Static Object and Methods
        // Used to synchronize node registrations
        private static readonly object NodeLock = new object();
        #endregion

        #region Registration
        private const string ConsoleKey = @"SOFTWARE\Microsoft\MMC\";

        // Called by regasm: registers this class with the console and as a namespace extension of
        // the Group Policy editor nodes that AdSnapin extends, so the editor notifies it of them.
        [ComRegisterFunction]
        public static void RegisterFunction(Type type)
        {
            var clsid = type.GUID.ToString("B");
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(ConsoleKey + @"SnapIns\" + clsid))
            {
                key.SetValue("NameString", type.FullName);
            }

            foreach (Microsoft.ManagementConsole.ExtendsNodeTypeAttribute extends in typeof(AdSnapin).GetCustomAttributes(typeof(Microsoft.ManagementConsole.ExtendsNodeTypeAttribute), false))
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(NameSpaceKey(extends.NodeType)))
                {
                    key.SetValue(clsid, type.FullName);
                }
            }
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type type)
        {
            var clsid = type.GUID.ToString("B");
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(ConsoleKey + @"SnapIns\" + clsid, false);
            foreach (Microsoft.ManagementConsole.ExtendsNodeTypeAttribute extends in typeof(AdSnapin).GetCustomAttributes(typeof(Microsoft.ManagementConsole.ExtendsNodeTypeAttribute), false))
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(NameSpaceKey(extends.NodeType), true))
                {
                    key?.DeleteValue(clsid, false);
                }
            }
        }

        private static string NameSpaceKey(Guid nodeType)
        {
            return ConsoleKey + @"NodeTypes\" + nodeType.ToString("B") + @"\Extensions\NameSpace";
        }
        #endregion

        #region IComponentData Interface
        // This is the first function called in IComponentData by MMC.
        // We use it to start the service that hosts the interop interface.
        public void Initialize(object lpConsole)
        {
            Log.Tracer.TraceInformation("InteropSnapin.cs-32");
            _init++;
            // The host is shared, so only the first Initialize opens it; later instances reuse the
            // same endpoint.
            if (_host == null)
            {
                _host = new ServiceHost(new GpeInfoService());
                _host.AddServiceEndpoint(typeof(IGpeInfoPipe), new NetNamedPipeBinding(), GpeInformation.Uri);
                _host.Open();
            }
        }

        private static int GetNextId()
        {
            lock (NodeLock)
            {
                Log.Tracer.TraceInformation($"InteropSnapin.cs-54 {_nextId}");
                // Returns the current value and then advances it, so the first registered node
                // gets ID 0.
                return _nextId++;
            }
        }

        // This function is called by MMC when there is an event on our node.
        // There appear to only be two events, a click and a collection of
        // node properties.  For clicks, we will use the node pointer as a key
        // and assign it a unique ID.
        public int Notify(ComTypes.IDataObject lpDataObject, uint aevent, IntPtr arg, IntPtr param)
        {
            const uint mmcClick = 32779;

            // Only the first click on a given node pointer registers it; every other event or
            // repeat click is acknowledged without change.
            if (aevent != mmcClick || _ids.ContainsKey(param))
            {
                return 1;
            }

            var nextId = GetNextId();
            Log.Tracer.TraceInformation($"InteropSnapin.cs-73 {nextId}");
            _ids[param] = nextId;
            GpeInfoService.RegisterNode(nextId, lpDataObject);
            return 1;
        }

        // This is the last function called by MMC.  The interop hosting
        // service is closed once the last snapin instance is destroyed.
        public void Destroy()
        {
            Log.Tracer.TraceInformation($"InteropSnapin.cs-86 {_init}");
            _init--;
            // Nodes are cleared before the host closes, and IDs restart at 0 for the next host.
            if (_init == 0 && _host != null)
            {
                GpeInfoService.ClearNodes();
                _host.Close();
                _host = null;
                _nextId = 0;
            }
        }

        // These functions are either never called in our case, or
        // not required to contribute correct output.
        public int CreateComponent(out object ppComponent)
        {
            ppComponent = null;
            return 1;
        }

        public ComTypes.IDataObject QueryDataObject(int cookie, uint type)
        {
            throw new NotSupportedException();
        }

        public void GetDisplayInfo(ref object result)
        {
            throw new NotSupportedException();
        }

        public int CompareObjects(ComTypes.IDataObject lpDataObjectA, ComTypes.IDataObject lpDataObjectB)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
