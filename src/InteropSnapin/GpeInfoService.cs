/*
 * Reads Group Policy editor information from a COM data object and keeps it in a static map keyed
 * by node id, which the pipe service then serves. RegisterNode asks the data object for
 * IGPEInformation and copies names, type, hint and directory and file system paths into a
 * GpeInformation snapshot. GetInformation only looks up that snapshot, so a node must be
 * registered before any client asks for it. ClearNodes empties the map for every caller at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.ServiceModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.InteropSnapin
{
    /// <summary>
    /// With a single instance context one service object answers every call, and the node data it
    /// returns lives in the static map, not in the instance.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    class GpeInfoService : IGpeInfoPipe
    {
        #region Fields

        /// <summary>
        /// Shared by the static registration methods and the service instance; one snapshot per
        /// node id.
        /// </summary>
        static readonly Dictionary<Int32, GpeInformation> Nodes = new Dictionary<Int32, GpeInformation>();
        #endregion
        public static void RegisterNode(Int32 id, IDataObject dataObject)
        {
            // A repeated id replaces the earlier snapshot; if reading throws, the old entry is
            // left as it was.
            Nodes[id] = ReadGpeData(dataObject);
        }

        public static void ClearNodes()
        {
            Nodes.Clear();
        }

        public GpeInformation GetInformation(Int32 nodeId)
        {
            try
            {
                Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation(String.Format("GpeInfoService.cs-29 {0}", nodeId));
                // An id that was never registered, or was removed by ClearNodes, throws
                // KeyNotFoundException, which is logged and passed on to the caller.
                return Nodes[nodeId];
            }
            catch (Exception ex)
            {
                Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceError("GpeInfoService.cs-34 " + ex.Message);
                throw;
            }
        }

        private static GpeInformation ReadGpeData(IDataObject dataObject)
        {
            Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("GpeInfoService.cs-41");
            Guid interfaceGuid = typeof(IGPEInformation).GUID;
            IntPtr pGpeInfo = IntPtr.Zero;
            // GetIUnknownForObject adds a COM reference, so the pointer must be released in the
            // finally block even when QueryInterface fails.
            IntPtr pUnknown = Marshal.GetIUnknownForObject(dataObject);

            try
            {
                // A failing HRESULT throws here before pGpeInfo is used; pGpeInfo is then still
                // zero and the finally block skips its release.
                Marshal.ThrowExceptionForHR(Marshal.QueryInterface(pUnknown, ref interfaceGuid, out pGpeInfo));
                return ReadFromIGpeInformation(Marshal.GetObjectForIUnknown(pGpeInfo) as IGPEInformation);
            }
            finally
            {
                // The pointers from GetIUnknownForObject and QueryInterface are released here. The
                // wrapper from GetObjectForIUnknown holds its own reference.
                Marshal.Release(pUnknown);
                if (pGpeInfo != IntPtr.Zero)
                {
                    Marshal.Release(pGpeInfo);
                }
            }
        }

        private static GpeInformation ReadFromIGpeInformation(IGPEInformation info)
        {
            Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("GpeInfoService.cs-61");
            // 510 bytes hold 255 two-byte UTF-16 characters, matching the 255 passed as the size
            // to every Get call. One buffer is reused, and each PtrToStringUni copies the text out
            // before the next call overwrites it.
            IntPtr buffer = Marshal.AllocHGlobal(510);

            try
            {
                // The root file system path is read first because the gpt.ini version check below
                // needs it.
                Marshal.ThrowExceptionForHR(info.GetFileSysPath(GpoSection.Root, buffer, 255));
                String path = Marshal.PtrToStringUni(buffer);

                if (path == null)
                {
                    Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceError("GpeInfoService.cs.72");
                    throw new InvalidOperationException();
                }

                // If you just open the Root GPO of a policy it will be created with a Version of 0; if that's the case, we can
                // trick the interface into building the necessary pieces by sending some random info through PolicyChanged.

                // If a Local Policy isn't configured explicitly with settings that write to the File System (filesysPath), then
                // we haven't had a chance to look at the gpt.ini file since our settings are all in the DB.
                if (NativeMethods.GetPrivateProfileIntW("General", "Version", 0, Path.Combine(path, "gpt.ini")) == 0)
                {
                    Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("GpeInfoService.cs-80");
                    // A new GUID's 16 bytes are copied to unmanaged memory and passed as both GUID
                    // arguments; the two calls differ only in the second flag.
                    Byte[] data = Guid.NewGuid().ToByteArray();
                    IntPtr pch = IntPtr.Zero;

                    try
                    {
                        // The allocation is inside try, and pch starts at zero, so the finally
                        // block frees only memory that was actually allocated.
                        pch = Marshal.AllocHGlobal(data.Length);
                        Marshal.Copy(data, 0, pch, data.Length);
                        info.PolicyChanged(true, true, pch, pch);
                        info.PolicyChanged(true, false, pch, pch);
                    }
                    finally
                    {
                        if (pch != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pch);
                        }
                    }
                }

                GpeInformation gpeInformation = new GpeInformation()
                {
                    GpoType = info.GetType(),
                    Hint = info.GetHint()
                };

                // Get all the common info we need in the snapin

                Marshal.ThrowExceptionForHR(info.GetName(buffer, 255));
                gpeInformation.Name = Marshal.PtrToStringUni(buffer);

                Marshal.ThrowExceptionForHR(info.GetDisplayName(buffer, 255));
                gpeInformation.DisplayName = Marshal.PtrToStringUni(buffer);

                // Any failing HRESULT in this sequence throws and discards the partly filled
                // snapshot, so a caller never gets half-read data.
                Marshal.ThrowExceptionForHR(info.GetDSPath(GpoSection.Root, buffer, 255));
                gpeInformation.DsPathRoot = Marshal.PtrToStringUni(buffer);

                Marshal.ThrowExceptionForHR(info.GetDSPath(GpoSection.User, buffer, 255));
                gpeInformation.DsPathUser = Marshal.PtrToStringUni(buffer);

                Marshal.ThrowExceptionForHR(info.GetDSPath(GpoSection.Machine, buffer, 255));
                gpeInformation.DsPathMachine = Marshal.PtrToStringUni(buffer);

                Marshal.ThrowExceptionForHR(info.GetFileSysPath(GpoSection.Root, buffer, 255));
                gpeInformation.FileSysPathRoot = Marshal.PtrToStringUni(buffer);

                Marshal.ThrowExceptionForHR(info.GetFileSysPath(GpoSection.User, buffer, 255));
                gpeInformation.FileSysPathUser = Marshal.PtrToStringUni(buffer);

                // Only the LocalUser and LocalGroup types skip the machine path query; every other
                // type must return a machine path or the read fails.
                if(gpeInformation.GpoType != GpmcSnapinGpoType.LocalUser && gpeInformation.GpoType != GpmcSnapinGpoType.LocalGroup)
                {
                    Marshal.ThrowExceptionForHR(info.GetFileSysPath(GpoSection.Machine, buffer, 255));
                    gpeInformation.FileSysPathMachine = Marshal.PtrToStringUni(buffer);
                }
                else
                {
                    // Local Machine and Local Users don't have a (documented) machine path, so don't configure
                    // machine settings.
                    gpeInformation.FileSysPathMachine = string.Empty;
                }
                Obrotro.GroupPolicy.GpmcSnapin.Log.Tracer.TraceInformation("GpeInfoService.cs-138");
                return gpeInformation;
            }
            finally
            {
                if (buffer != IntPtr.Zero)
                {
                    // Freed on both success and exception; the strings already copied into the
                    // snapshot do not depend on this buffer.
                    Marshal.FreeHGlobal(buffer);
                }
            }
        }
    }
}
