/*
 * Replaces each character that Path.GetInvalidFileNameChars reports as invalid with a given
 * character. A null name returns null and an empty name returns an empty string.
 */
using System.IO;
using System.Linq;

namespace SoftwareUpdateNotification.Models._Log
{
	public static class FileNameExtensions
	{
		public static string ReplaceInvalidFileNameChar(this string fileName, char newChar)
		{
			var invalidChars = Path.GetInvalidFileNameChars();

			return fileName?
				.Select(c => invalidChars.Contains(c) ? newChar : c)
				.Select(c => c.ToString())
				.Aggregate("", (a, b) => a + b);
		}
	}
}
