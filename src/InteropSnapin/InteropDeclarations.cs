/*
 * Declares what the snap-in uses across COM and process boundaries: the console's component-data
 * interface, the Group Policy editor's interface on its node data objects with the enums its calls
 * pass, one kernel32 import, and a service contract through which the policies node asks for a GPO
 * node's information by node id. Each interface's method order is its vtable order, so adding,
 * removing or moving a member shifts every later slot.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace Obrotro.GroupPolicy.GpmcSnapin.InteropSnapin
{
    /// <summary>
    /// The management console's snap-in interface, in the console's vtable order.
    /// </summary>
    [ComImport]
    [Guid("955AB28A-5218-11D0-A985-00C04FD8D565")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentData
    {
        void Initialize([MarshalAs(UnmanagedType.IUnknown)] object lpConsole);

        /// <summary>
        /// With PreserveSig the HRESULT comes back as the int result instead of being thrown;
        /// methods without it turn a failing HRESULT into an exception.
        /// </summary>
        [PreserveSig]
        int CreateComponent([MarshalAs(UnmanagedType.IUnknown)] out object ppComponent);

        [PreserveSig]
        int Notify(ComTypes.IDataObject lpDataObject, uint aevent, IntPtr arg, IntPtr param);

        void Destroy();

        ComTypes.IDataObject QueryDataObject(int cookie, uint type);

        void GetDisplayInfo(ref object result);

        [PreserveSig]
        int CompareObjects(ComTypes.IDataObject lpDataObjectA, ComTypes.IDataObject lpDataObjectB);
    }

    /// <summary>
    /// The Group Policy editor's interface on its node data objects, in the editor's vtable order.
    /// </summary>
    [ComImport]
    [Guid("8FC0B735-A0E1-11D1-A7D3-0000F87571E3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGPEInformation
    {
        /// <summary>
        /// The caller supplies the buffer the text is written to, and maxLength gives its size.
        /// </summary>
        [PreserveSig]
        int GetName(IntPtr name, int maxLength);

        [PreserveSig]
        int GetDisplayName(IntPtr name, int maxLength);

        [PreserveSig]
        int GetRegistryKey(GpoSection section, out IntPtr key);

        [PreserveSig]
        int GetDSPath(GpoSection section, IntPtr path, int maxPath);

        [PreserveSig]
        int GetFileSysPath(GpoSection section, IntPtr path, int maxPath);

        [PreserveSig]
        int GetOptions(out uint options);

        /// <summary>
        /// Called through an IGPEInformation reference, this slot hides object.GetType and returns
        /// the GPO's kind.
        /// </summary>
        GpmcSnapinGpoType GetType();

        GroupPolicyHintType GetHint();

        /// <summary>
        /// Both flags are marshalled as four-byte Win32 BOOL values.
        /// </summary>
        void PolicyChanged([MarshalAs(UnmanagedType.Bool)] bool machine, [MarshalAs(UnmanagedType.Bool)] bool add, IntPtr guidExtension, IntPtr guidSnapin);
    }

    /// <summary>
    /// These values go to the native calls as plain ints, so their numbers must stay as written.
    /// </summary>
    public enum GpoSection
    {
        Root = 0,
        User = 1,
        Machine = 2
    }

    public enum GroupPolicyHintType
    {
        Unknown = 0,
        Machine = 1,
        Site = 2,
        Domain = 3,
        OrganizationalUnit = 4
    }

    public enum GpmcSnapinGpoType
    {
        Local = 0,
        Other = 1,
        ActiveDirectory = 2,
        LocalUser = 3,
        LocalGroup = 4
    }

    internal static class NativeMethods
    {
        /// <summary>
        /// CharSet.Unicode matches the W entry point, so the strings are passed as UTF-16.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern int GetPrivateProfileIntW(string appName, string keyName, int defaultValue, string fileName);
    }

    /// <summary>
    /// The pipe between the editor-side snap-in (which reads each GPO node) and the policies node.
    /// </summary>
    [ServiceContract]
    internal interface IGpeInfoPipe
    {
        /// <summary>
        /// The GpeInformation result is returned by value, so what the editor side read for nodeId
        /// is serialized across the pipe.
        /// </summary>
        [OperationContract]
        GpeInformation GetInformation(int nodeId);
    }
}
