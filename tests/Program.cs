using System.Threading;
using SyreZa;

namespace Tests
{
    /// <summary>
    /// The test assembly doubles as the child process of the tests that need a process of their
    /// own: "killer NAME" calls Killer.InitExitEvent, sets the event and waits to be ended.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "killer")
            {
                Killer.InitExitEvent(args[1], "Exit event");
                EventWaitHandle.OpenExisting(args[1]).Set();
                Thread.Sleep(30000);
            }
            return 1;
        }
    }
}
