/*
 * Opens a help file in the hh viewer, started from the install directory and optionally at a
 * mapped topic, with at most one viewer process running per Help object. Launch failures are
 * logged and rethrown as Help.Exception.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;

namespace SyreZa
{
	public class Help
	{
		private readonly string fileName_;
		private Process p_;

		public Help(string fileName)
		{
			fileName_ = fileName;
		}

		public void Show()
		{
			Show(null);
		}

		/// <summary>
		/// Any earlier viewer that is still running is killed and disposed first; Show(12) on file
		/// f gives the arguments "-mapid 12 f".
		/// </summary>
		public void Show(int? helpPage)
		{
			try
			{
				if (p_ != null && !p_.HasExited)
				{
					p_.Kill();
				}
				if (p_ != null)
				{
					p_.Dispose();
				}
				p_ = new Process();
				p_.StartInfo.WorkingDirectory = Utils.InstallDir;
				p_.StartInfo.FileName = "hh";
				p_.StartInfo.Arguments = "";
				if (helpPage.HasValue)
				{
					p_.StartInfo.Arguments = "-mapid " + helpPage.Value + " ";
				}
				p_.StartInfo.Arguments += fileName_;
				p_.Start();
			}
			catch (Win32Exception e)
			{
				Logger.WriteError("Cannot open help file. Reason: " + e.Message);
				throw new Exception(e.Message);
			}
		}

        /// <summary>
        /// An exceptions that can be thrown from the Control Panel Help
        /// </summary>
        public class Exception : System.Exception
        {
            public Exception(string message)
                : base(message) { }
        }

    }
}
