/*
 * Lets another process end this one through a named event: it opens the event or creates it, then
 * starts a background thread that waits on it and exits the process once it is signaled.
 */
using System;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

namespace SyreZa
{
    /// <summary>
    /// This class is used to shut down this process when the named event passed is signaled
    /// </summary>
    public class Killer
    {
        private EventWaitHandle _exitEvent;

        /// <summary>
        /// This method takes event name as input and initializes an event to shut down this process when that event is signaled
        /// </summary>
        /// <param name="eventName">Name of event to be passed</param>
        /// <param name="threadName">Name of thread to be assigned</param>
        public static void InitExitEvent(string eventName, string threadName)
        {
            Killer k = new Killer();
            k.InitExitEventHelper(eventName, threadName);
        }

        private void InitExitEventHelper(string eventName, string threadName)
        {
            try
            {
                // Synchronize is the only right requested, which is enough to wait on the handle.
                _exitEvent = EventWaitHandle.OpenExisting(eventName, EventWaitHandleRights.Synchronize);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                bool createdNew;

                //Create a custom EventWaitHandleSecurity granting everyone modify and synchronize rights
                string everyoneAccount = new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount)).ToString();
                EventWaitHandleAccessRule rule = new EventWaitHandleAccessRule(everyoneAccount,
                    EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize,
                    AccessControlType.Allow); // Create the new rule 
                EventWaitHandleSecurity eventWaitHandleSec = new EventWaitHandleSecurity();
                eventWaitHandleSec.AddAccessRule(rule);
                // Manual reset with an initial unsignaled state, so once set the event stays
                // signaled for every waiter; the access rule lets accounts covered by the world
                // SID open and signal it.
                _exitEvent = new EventWaitHandle(false, EventResetMode.ManualReset,
                    eventName, out createdNew, eventWaitHandleSec);
            }

            // A background thread does not keep the process alive, so normal shutdown is not
            // blocked by the wait.
            new Thread(new ThreadStart(ExitEventThread)) { Name = threadName, IsBackground = true }.Start();
        }

        private void ExitEventThread()
        {
            _exitEvent.WaitOne();
            // Exit code 0 ends the whole process, including any foreground threads.
            Environment.Exit(0);
        }



    }



}
