/*
 * Runs WinMain on an STA thread and returns its result as the process exit code.
 */
using System;

internal static class Program
{
    [STAThread]
    private static unsafe int Main()
    {
        return Module.WinMain(null, null, null, 1);
    }
}
