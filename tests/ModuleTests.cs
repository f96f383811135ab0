/*
 * Tests call Module directly: WinMain on its own STA thread, string round trips through unmanaged
 * memory, and AllowLoading version checks.
 */
using System.Threading;
using System.Windows.Forms;
using Xunit;

public unsafe class ModuleTests
{
    [Fact]
    public void WinMainShowsForm1AndReturnsZeroWhenItCloses()
    {
        string title = null;
        int result = -1;
        var thread = new Thread(() =>
        {
            // Idle runs on this thread once the message loop is waiting; recording the first
            // form's title and closing it lets WinMain return.
            Application.Idle += (sender, e) =>
            {
                if (Application.OpenForms.Count > 0)
                {
                    title = Application.OpenForms[0].Text;
                    Application.OpenForms[0].Close();
                }
            };
            result = Module.WinMain(null, null, null, 1);
        });
        thread.IsBackground = true;
        // WinForms needs a single-threaded apartment; the background flag keeps a stuck loop from
        // holding the test process open.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // The 60-second limit fails the test instead of hanging it.
        Assert.True(thread.Join(60000));
        Assert.Equal("LinkChecker 4.3", title);
        Assert.Equal(0, result);
    }

    [Fact]
    public void StringRoundTripsThroughUnmanagedMemory()
    {
        Helper.CharStr s;
        Module.StringToCharStr(&s, "hello");
        Assert.Equal("hello", new string(Module.ManagedToCString(&s)));
        // Releases the memory that s holds once the comparison is done.
        Module.FreeMemStr(&s);
    }

    [Fact]
    public void AllowLoadingAcceptsOlderAndNewerVersions()
    {
        Assert.True(Module.AllowLoading(4.2, null));
        Assert.True(Module.AllowLoading(5.0, new Control()));
    }
}
