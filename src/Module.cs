/*
 * Declares native entry points and ANSI string helpers, and starts the Windows Forms UI. WinMain
 * requests a single-threaded apartment, enables visual styles, then runs the LinkChecker.Form1
 * message loop and returns 0 once it ends. Strings passed to the native calls go through a
 * Helper.CharStr in three steps: StringToCharStr allocates, ManagedToCString exposes the pointer,
 * and FreeMemStr releases it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;

internal class Module
{
    #region Native functions

    /// <summary>
    /// None of these externs carry DllImport; MethodImplOptions.Unmanaged marks them as implemented
    /// in unmanaged code, and PreserveSig keeps each signature exactly as declared.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void LSOpenURLCF();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void LSOpenURLFLC();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void LSOpenURLSupport();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void LSOpenURLSMN();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* DownloadVersion();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LSOpenURL(sbyte* url);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LSOpenFile(sbyte* fileName);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void LSOpenURLContacts();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void exit(int exitCode);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint _WinMainCRTStartup();

    #endregion

    /// <summary>
    /// Copies s as ANSI onto the unmanaged heap and stores its address in a; each call needs
    /// exactly one matching FreeMemStr.
    /// </summary>
    public static unsafe Helper.CharStr* StringToCharStr(Helper.CharStr* a, string s)
    {
        a->Address = Marshal.StringToHGlobalAnsi(s);
        return a;
    }

    /// <summary>
    /// Releases the block from StringToCharStr. After this, a-&gt;Address is dangling, so neither a
    /// second free nor ManagedToCString on the same a may follow.
    /// </summary>
    public static unsafe void FreeMemStr(Helper.CharStr* a)
    {
        Marshal.FreeHGlobal(a->Address);
    }

    /// <summary>
    /// Hands back the same buffer, not a copy, so the pointer is valid only until FreeMemStr runs
    /// on a.
    /// </summary>
    public static unsafe sbyte* ManagedToCString(Helper.CharStr* a)
    {
        return (sbyte*)a->Address;
    }

    public static unsafe int WinMain(HINSTANCE__* hInstance,
                                     HINSTANCE__* hPrevInstance,
                                     sbyte* lpCmdLine,
                                     int nCmdShow)
    {
        // Windows Forms needs STA, so the thread is switched only when it is not already STA.
        if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            Thread.CurrentThread.ApartmentState = ApartmentState.STA;

        Application.EnableVisualStyles();
        Application.DoEvents();
        // Run blocks until Form1 closes, so WinMain returns 0 only after the UI ends.
        Application.Run(new LinkChecker.Form1());

        return 0;
    }

    public static double GetLCVersion()
    {
        return 4.3;
    }

    /// <summary>
    /// U1 marshals the result as a single byte, and the body returns true for every dFileVersion
    /// and control.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool AllowLoading(double dFileVersion, Control control)
    {
        return true;
    }
}
