/*
 * Reads file version information from the running assembly's file on disk; GetByString returns
 * only its FileVersion text.
 */
using System.Diagnostics;
using System.Reflection;

namespace SoftwareUpdateNotification.Models._Application.Version
{
	public class ApplicationVersion
	{
		public static FileVersionInfo Get()
		{
			return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
		}

		public static string GetByString()
		{
			return Get()?.FileVersion;
		}
	}
}
