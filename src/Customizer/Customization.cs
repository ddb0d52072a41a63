using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Rallato.Shared.Nondb;

namespace Rallato.Customizer
{
	/// <summary>
	/// Where customizations are kept: one file each, under Customization in the data folder, in
	/// a folder per user (System for the system's own) and per module.
	/// </summary>
	public static class Customization
	{
		private const string FOLDER = "Customization";
		private const string SYSTEM_FOLDER = "System";

		/// <summary>
		/// The file of a customization: Customization/&lt;userId or System&gt;/[&lt;moduleName&gt;/]&lt;key&gt;
		/// in the data folder. Its folder is created when missing. Characters a file name cannot
		/// hold, and %, are written as %XX.
		/// </summary>
		public static string GetCustomFileName(string userId, string moduleName, string key, bool systemFile)
		{
			string folder = GetFolder(systemFile ? SYSTEM_FOLDER : userId, moduleName);
			StringBuilder name = new StringBuilder();
			foreach (char c in key)
			{
				if (c == '%' || Array.IndexOf(Path.GetInvalidFileNameChars(), c) >= 0)
				{
					name.AppendFormat("%{0:X2}", (int)c);
				}
				else
				{
					name.Append(c);
				}
			}
			return Path.Combine(folder, name.ToString());
		}

		/// <summary>
		/// The keys of the customizations kept for a user and module, in order.
		/// </summary>
		internal static string[] GetKeys(string userId, string moduleName)
		{
			List<string> keys = new List<string>();
			foreach (string file in Directory.GetFiles(GetFolder(userId, moduleName)))
			{
				keys.Add(Uri.UnescapeDataString(Path.GetFileName(file)));
			}
			keys.Sort(StringComparer.CurrentCultureIgnoreCase);
			return keys.ToArray();
		}

		/// <summary>
		/// Applies the customization kept in the file to the form; false when there is none.
		/// </summary>
		internal static bool Apply(ICustomizable form, ECustomizationType type, string fileName)
		{
			CustomizerCollection saved = CustomizerCollection.Load(fileName);
			if (saved == null)
			{
				return false;
			}
			form.ApplyResourceSetting(new CustomizationInfo(type), saved);
			return true;
		}

		/// <summary>
		/// Keeps the form's customization in the file, unless the form skips saving it.
		/// </summary>
		internal static void Save(ICustomizable form, ECustomizationType type, string fileName)
		{
			CustomizationInfo info = new CustomizationInfo(type);
			if (!form.SkipSave(info))
			{
				((CustomizerCollection)form.GetSaveSetting(info)).Save(fileName);
			}
		}

		private static string GetFolder(string owner, string moduleName)
		{
			string folder = Path.Combine(RegFuncs.GetDatabasePath(), FOLDER, owner ?? "", moduleName ?? "");
			Directory.CreateDirectory(folder);
			return folder;
		}
	}
}
