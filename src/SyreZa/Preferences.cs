using System;
using System.Xml.Serialization;
using System.Reflection;
using Microsoft.Win32;
using System.Security.AccessControl;

namespace SyreZa
{
    /// <summary>
    /// Base preferences class.
    /// 
    /// Child classes add the actual preferences that they want to export and manage.
    /// </summary>
    public abstract class Preferences
    {
        protected Microsoft.Win32.RegistryKey _HKCUPreferencesKey = null;
        protected Microsoft.Win32.RegistryKey _HKLMDefaultsKey = null;
        protected Microsoft.Win32.RegistryKey _HKLMPoliciesKey = null;

        /// <summary>
        /// implement a class that should be fired whenever _any_ property is changed.
        /// </summary>
        public abstract void RaisePropertyChangeEvent();


        public Microsoft.Win32.RegistryKey HKCUPreferencesKey { get { return _HKCUPreferencesKey; } }
        public Microsoft.Win32.RegistryKey HKLMDefaultsKey { get { return _HKLMDefaultsKey; } }
        public Microsoft.Win32.RegistryKey HKLMPoliciesKey { get { return _HKLMPoliciesKey; } }

        /// <summary>
        /// Throws security exceptions if we don't have access to the HKLM Defaults or Policies key.
        /// </summary>
        /// <param name="useHKCU">For things like UI, we don't want to write to the user preferences because it's probably a service running as local system.</param>
        protected Preferences(bool useHKCU)
        {
            // Both names must be non-empty, or no registry key is opened or watched and all three
            // key properties stay null.
            string companyName;
            string productName;
            GetRegistryAttributes(out companyName, out productName);

            if (companyName.Length > 0 && productName.Length > 0)
            {
                string sKeyName;

                if (useHKCU)
                {
                    sKeyName = String.Format(UserRegistryKeyTemplate, companyName, productName);
                    try
                    {
                        // CreateSubKey makes the user key if it is missing, so the user monitor
                        // always finds the key itself, not the Software fallback.
                        _HKCUPreferencesKey = Registry.CurrentUser.CreateSubKey(sKeyName,
                            RegistryKeyPermissionCheck.ReadWriteSubTree);

                        // The monitor starts only after the key exists. If access fails it never
                        // starts, and the key stays null.
                        _userRegistryMonitor.Work(RegistryMonitor.HKEY_CURRENT_USER, sKeyName, this.OnRegistryChange);
                    }
                    catch (System.Security.SecurityException)
                    {
                        _HKCUPreferencesKey = null;
                    }
                }

                sKeyName = String.Format(DefaultsRegistryKeyTemplate, companyName, productName);
                try
                {
                    // OpenSubKey returns null when the key doesn't exist, yet the monitor still
                    // starts and watches Software until the key appears.
                    _HKLMDefaultsKey = Registry.LocalMachine.OpenSubKey(sKeyName,
                        RegistryKeyPermissionCheck.ReadSubTree);

                    _defaultsRegistryMonitor.Work(RegistryMonitor.HKEY_LOCAL_MACHINE, sKeyName, this.OnRegistryChange);
                }
                catch (System.Security.SecurityException)
                {
                    _HKLMDefaultsKey = null;
                }


                sKeyName = String.Format(PoliciesRegistryKeyTemplate, companyName, productName);
                try
                {
                    _HKLMPoliciesKey = Registry.LocalMachine.OpenSubKey(sKeyName,
                        RegistryKeyPermissionCheck.ReadSubTree);

                    _policiesRegistryMonitor.Work(RegistryMonitor.HKEY_LOCAL_MACHINE, sKeyName, this.OnRegistryChange);
                }
                catch (System.Security.SecurityException)
                {
                    _HKLMPoliciesKey = null;
                }
            }
        }



        /// <summary>
        /// Each monitor watches one key. They are created as field initialisers, so they exist
        /// before the constructor body calls Work on them.
        /// </summary>
        protected RegistryMonitor _userRegistryMonitor = new RegistryMonitor();
        protected RegistryMonitor _defaultsRegistryMonitor = new RegistryMonitor();
        protected RegistryMonitor _policiesRegistryMonitor = new RegistryMonitor();

        /// <summary>
        /// Called on a monitor's background thread, not the thread that built this object. Subclass
        /// handlers must be ready for that.
        /// </summary>
        private void OnRegistryChange()
        {
            this.RaisePropertyChangeEvent();
        }


        public static void GetRegistryAttributes(out string company, out string product)
        {
            company = "";
            try
            {
                // Getting the Company is kinda redundant, simlpy strings from
                // the registry pathname base on code already written in Key Manager
                // before assemblies attrbiutes where available from .NET Framework 2.0
                company = "MellaDor";
            }
            catch (Exception x)
            {

                Logger.WriteException(x);
            }

            product = "";
            try
            {
                // Takes the first AssemblyProductAttribute of the executing assembly. If it has
                // none, the indexing throws, the exception is logged, and product stays "".
                object[] attrs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                product = ((AssemblyProductAttribute)attrs[0]).Product;
            }
            catch (Exception x)
            {

                Logger.WriteException(x);
            }
        }



        /// <summary>
        /// The user and defaults templates are the same path; they differ only by hive, HKCU versus
        /// HKLM.
        /// </summary>
        protected static readonly string UserRegistryKeyTemplate = @"Software\{0}\{1}";
        protected static readonly string DefaultsRegistryKeyTemplate = @"Software\{0}\{1}";
        protected static readonly string PoliciesRegistryKeyTemplate = @"Software\Policies\{0}\{1}";


        /// <summary>
        /// If min is greater than max, the result is max, because the max check runs last.
        /// </summary>
        protected int clampValues(int val, int min, int max)
        {
            int res = val;

            if (res < min)
            {
                res = min;
            }
            if (res > max)
            {
                res = max;
            }

            return res;
        }

    }
}
