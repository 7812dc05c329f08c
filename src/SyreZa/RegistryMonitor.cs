using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Threading;

namespace SyreZa
{

    /// <summary>
    /// This class listens for changes to the registry on another thread.
    /// 
    /// adapted from 
    /// http://support.microsoft.com/kb/956282
    /// </summary>
    public class RegistryMonitor
    {
        public delegate void RegistryChanged();


        // Required to open the registry
        private const int KEY_READ = 0x20019;

        // Requried to set up notification
        private const int REG_NOTIFY_CHANGE_NAME = 0x00000001;
        private const int REG_NOTIFY_CHANGE_LAST_SET = 0x00000004;

        private const int ERROR_SUCCESS = 0x0;
        private const int ERROR_KEY_DELETED = 0x3FA;


        /// <summary>
        /// Entry point that begins the listening process.
        /// </summary>
        /// <param name="hive">Hive we're watching</param>
        /// <param name="subKey">Key we're watching</param>
        /// <param name="registryChanged">delegate to call when it watched key has changed this method was called</param>
        public void Work(IntPtr hive, string subKey, RegistryChanged registryChanged)
        {
            this.hive = hive;
            this.paKeyName = subKey;
            this.registryChanged = registryChanged;

            // Open the watched key for the given hive.
            int retVal = RegOpenKeyEx(hive, subKey, 0, KEY_READ, out registryKey);
            // True when the watched key is missing and the Software key is watched in its place.
            watchingAllSoftware = retVal != ERROR_SUCCESS;

            // If we didn't find the PA key, open the 'Software' key so we can watch
            // it.  If the 'Software' key is deleted, we'll re-open the PA key once it
            // is written to disk again.
            if (retVal != ERROR_SUCCESS)
            {
                // If Software can't be opened either, no thread starts and no changes are ever
                // reported.
                retVal = RegOpenKeyEx(hive, "Software", 0, KEY_READ, out registryKey);
            }

            // Spawn a new thread to query for Registry changes
            if (retVal == ERROR_SUCCESS)
            {
                // Resolves to the private parameterless Work overload, which runs the loop on a
                // background thread so it won't keep the process alive.
                System.Threading.Thread newThread
                    = new System.Threading.Thread(Work);

                newThread.Name = "Registry Monitor";
                newThread.IsBackground = true;
                newThread.Start();
            }
        }


        private ManualResetEvent terminateEvent = new ManualResetEvent(false);

        /// <summary>
        /// The loop checks this only when it comes round, so stopping takes effect after the
        /// current wait ends.
        /// </summary>
        public void Stop()
        {
            this.terminateEvent.Set();
        }



        /// <summary>
        /// This handles the listening on the registry on another thread.
        /// </summary>
        private void Work()
        {
            int retVal;

            // Continue to monitor the registry in an infinite loop until 
            // this program is terminated.
            while (!terminateEvent.WaitOne(0, true))
            {
                // A new event is made each pass, because each RegNotifyChangeKeyValue call arms a
                // one-shot notification. It is closed at the end of the pass.
                AutoResetEvent changeEvent = new AutoResetEvent(false);
                WaitHandle[] handleArray =
                    { changeEvent, terminateEvent };

                // Wait for a change to either the PowerAssistant key or the software key.
                retVal = RegNotifyChangeKeyValue(registryKey, true,
                    REG_NOTIFY_CHANGE_NAME | REG_NOTIFY_CHANGE_LAST_SET,
                    changeEvent.SafeWaitHandle.DangerousGetHandle(), true);


                // If 'Software' key is delected we need to disable our notification from the
                // software key and re-arm for our key.
                if (retVal == ERROR_KEY_DELETED)
                {
                    // The watched key was removed, so the loop falls back to watching Software
                    // until the key is created again.
                    watchingAllSoftware = true;
                    RegCloseKey(registryKey);
                    retVal = RegOpenKeyEx(hive, "Software", 0,
                        KEY_READ, out registryKey);

                    retVal = RegNotifyChangeKeyValue(registryKey, true,
                        REG_NOTIFY_CHANGE_NAME | REG_NOTIFY_CHANGE_LAST_SET,
                        changeEvent.SafeWaitHandle.DangerousGetHandle(), true);
                }


                // If there was a change event, we need to see if we notify
                // the subscriber of this change (we don't if it's from 'State' and
                // we're not listening to that key).
                if (WaitHandle.WaitAny(handleArray) == 0)
                {
                    if (registryChanged != null)
                    {
                        if (watchingAllSoftware)
                        {
                            // We were subscribed to the change event for the whole
                            // 'Software' key, so we need to see if the PA 
                            // key has been added.

                            IntPtr newKeyHandle = new IntPtr();
                            retVal = RegOpenKeyEx(hive, paKeyName, 0, KEY_READ, out newKeyHandle);

                            // When the key appears, the loop switches to watching it, drops the
                            // Software handle, and reports a change.
                            if (retVal == ERROR_SUCCESS)
                            {
                                RegCloseKey(registryKey);
                                registryKey = newKeyHandle;
                                watchingAllSoftware = false;
                                registryChanged();
                            }
                        }
                        else
                        {
                            // We are wathcing the PA key for changes,
                            // so every change event here it something in the PA key.
                            // Let the subscriber decide if it's something they subscribed to.
                            registryChanged();
                        }
                    }

                }
                changeEvent.Close();
            }

            // Runs once the loop exits after Stop, and releases whichever handle is being watched
            // at that moment.
            retVal = RegCloseKey(registryKey);
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegOpenKeyEx(
        IntPtr hKey,
        string subKey,
        int options,
        int samDesired,
        out IntPtr phkResult);

        [DllImport("advapi32.dll")]
        static extern int RegNotifyChangeKeyValue(IntPtr hKey,
        bool bWatchSubtree, int dwNotifyFilter, IntPtr hEvent,
        bool fAsynchronous);

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegCloseKey(IntPtr hKey);


        /// <summary>
        /// The predefined Win32 hive handles, sign-extended through int so they match the native
        /// values on 64-bit processes too.
        /// </summary>
        public static readonly IntPtr HKEY_LOCAL_MACHINE
            = new IntPtr(unchecked((int)0x80000002));
        public static readonly IntPtr HKEY_CURRENT_USER
            = new IntPtr(unchecked((int)0x80000001));



        private RegistryChanged registryChanged;
        private IntPtr registryKey;
        private IntPtr hive;
        private string paKeyName;
        private bool watchingAllSoftware;
    }
}
