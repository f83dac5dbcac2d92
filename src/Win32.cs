/*
 * Declares kernel32 functions for attaching to and detaching from a console.
 */
using System.Runtime.InteropServices;

public class Win32
{
    [DllImport("kernel32.dll")]
    public static extern bool AttachConsole(uint dwProcessId);
    [DllImport("kernel32.dll")]
    public static extern bool FreeConsole();
}
