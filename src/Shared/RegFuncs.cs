using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// The program's settings. They are kept in Pelnero.ini beside Chart.exe as [Section] and
	/// Key=Value lines; section and key names are compared without case, and writes go back to
	/// the file at once.
	/// </summary>
	public static class RegFuncs
	{
		private const string SettingsFileName = "Pelnero.ini";
		private static readonly object m_lock = new object();
		private static string m_settingsFile;

		/// <summary>
		/// The settings file in use; Pelnero.ini in Chart.exe's folder unless set.
		/// </summary>
		internal static string SettingsFile
		{
			get
			{
				if (m_settingsFile == null)
				{
					m_settingsFile = GetPelneroExePath() + SettingsFileName;
				}
				return m_settingsFile;
			}
			set
			{
				m_settingsFile = value;
			}
		}

		/// <summary>
		/// Chart.exe's folder, with a trailing separator.
		/// </summary>
		public static string GetPelneroExePath()
		{
			// CodeBase names where Chart.exe was loaded from, also when the runtime shadow-copies it.
			string folder = Path.GetDirectoryName(new Uri(typeof(RegFuncs).Assembly.CodeBase).LocalPath);
			return WithSeparator(folder);
		}

		/// <summary>
		/// The practice database folder ([General] DatabasePath, default data/), with a trailing
		/// separator; a relative value is taken from Chart.exe's folder.
		/// </summary>
		public static string GetDatabasePath()
		{
			string path = GetAppSettingsString("General", "DatabasePath", "data/");
			if (!Path.IsPathRooted(path))
			{
				path = Path.Combine(GetPelneroExePath(), path);
			}
			return WithSeparator(path);
		}

		public static uint GetAppSettingsInt(string section, string key, uint defaultValue)
		{
			string value = ReadValue(section, key);
			uint result;
			if (value != null && UInt32.TryParse(value.Trim(), out result))
			{
				return result;
			}
			return defaultValue;
		}

		public static string GetAppSettingsString(string section, string key, string defaultValue)
		{
			string value = ReadValue(section, key);
			return value ?? defaultValue;
		}

		public static void WriteAppSettings(string section, string key, uint value)
		{
			WriteAppSettingsString(section, key, value.ToString());
		}

		public static void WriteAppSettingsString(string section, string key, string value)
		{
			lock (m_lock)
			{
				List<string> lines = ReadLines();
				int sectionStart = FindSection(lines, section);
				if (sectionStart < 0)
				{
					lines.Add("[" + section + "]");
					lines.Add(key + "=" + value);
				}
				else
				{
					int insertAt = sectionStart + 1;
					for (int i = sectionStart + 1; i < lines.Count && !IsSectionLine(lines[i]); i++)
					{
						if (IsKeyLine(lines[i], key))
						{
							lines[i] = key + "=" + value;
							File.WriteAllLines(SettingsFile, lines.ToArray());
							return;
						}
						if (lines[i].Trim().Length > 0)
						{
							insertAt = i + 1;
						}
					}
					lines.Insert(insertAt, key + "=" + value);
				}
				File.WriteAllLines(SettingsFile, lines.ToArray());
			}
		}

		#region Private helper methods
		private static string WithSeparator(string folder)
		{
			if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()) && !folder.EndsWith("/"))
			{
				folder += Path.DirectorySeparatorChar;
			}
			return folder;
		}

		private static string ReadValue(string section, string key)
		{
			lock (m_lock)
			{
				List<string> lines = ReadLines();
				int sectionStart = FindSection(lines, section);
				if (sectionStart < 0)
				{
					return null;
				}
				for (int i = sectionStart + 1; i < lines.Count && !IsSectionLine(lines[i]); i++)
				{
					if (IsKeyLine(lines[i], key))
					{
						return lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
					}
				}
				return null;
			}
		}

		private static List<string> ReadLines()
		{
			if (!File.Exists(SettingsFile))
			{
				return new List<string>();
			}
			return new List<string>(File.ReadAllLines(SettingsFile));
		}

		private static int FindSection(List<string> lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				if (IsSectionLine(lines[i]) && String.Compare(lines[i].Trim().Trim('[', ']').Trim(), section, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		private static bool IsSectionLine(string line)
		{
			string trimmed = line.Trim();
			return trimmed.StartsWith("[") && trimmed.EndsWith("]");
		}

		private static bool IsKeyLine(string line, string key)
		{
			int equals = line.IndexOf('=');
			return equals > 0 && String.Compare(line.Substring(0, equals).Trim(), key, true) == 0;
		}
		#endregion
	}
}
