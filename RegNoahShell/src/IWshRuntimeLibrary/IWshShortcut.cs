/*
 * Declares the managed form of the Windows Script Host shortcut COM interface, so the object that
 * WshShell.CreateShortcut returns can be cast to it and edited through typed properties. Each
 * writable property uses one dispatch ID for both its getter and its setter. Strings cross as
 * BSTR, and nothing reaches disk until Save is called after the properties are set.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// ComImport with this Guid binds the interface to the COM implementation, and DefaultMember
    /// makes FullName the default property.
    /// </summary>
    [ComImport]
    [DefaultMember("FullName")]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    public interface IWshShortcut
    {
        /// <summary>
        /// FullName has only a getter and reports the shortcut's own file path.
        /// </summary>
        [DispId(0)]
        string FullName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; }

        [DispId(1001)]
        string Description {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1001)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1003)]
        string IconLocation {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1003)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1003)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1005)]
        string TargetPath {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1005)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// WindowStyle is an integer code, so unlike the string properties it needs no BSTR
        /// marshalling.
        /// </summary>
        [DispId(1006)]
        int WindowStyle {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)]
            [param: In]
            set;
        }

        [DispId(1007)]
        string WorkingDirectory {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1007)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2001)]
        void Save();
    }
}
