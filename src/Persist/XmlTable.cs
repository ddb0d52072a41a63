using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Rallato.Shared.Nondb;

namespace Rallato.Persist
{
	/// <summary>
	/// One table of the practice database: the file &lt;name&gt;.xml in the database folder,
	/// holding a list of records read and written with XmlSerializer.
	/// </summary>
	public static class XmlTable
	{
		private static readonly object m_lock = new object();
		private static Dictionary<string, XmlSerializer> m_serializers = new Dictionary<string, XmlSerializer>();

		/// <summary>
		/// The table's file in the database folder.
		/// </summary>
		public static string FileName(string table)
		{
			return RegFuncs.GetDatabasePath() + table + ".xml";
		}

		/// <summary>
		/// Reads every record of the table; a table with no file is empty.
		/// </summary>
		public static List<T> Load<T>(string table)
		{
			lock (m_lock)
			{
				string fileName = FileName(table);
				if (!File.Exists(fileName))
				{
					return new List<T>();
				}
				using (FileStream stream = File.OpenRead(fileName))
				{
					return (List<T>)Serializer<T>(table).Deserialize(stream);
				}
			}
		}

		/// <summary>
		/// Writes the table's records, replacing the file.
		/// </summary>
		public static void Save<T>(string table, List<T> records)
		{
			lock (m_lock)
			{
				string fileName = FileName(table);
				Directory.CreateDirectory(Path.GetDirectoryName(fileName));
				using (FileStream stream = File.Create(fileName))
				{
					Serializer<T>(table).Serialize(stream, records);
				}
			}
		}

		private static XmlSerializer Serializer<T>(string table)
		{
			// A serializer built with a root attribute is not cached by the framework, so each
			// table's serializer is kept here.
			string key = typeof(T).FullName + "/" + table;
			XmlSerializer serializer;
			if (!m_serializers.TryGetValue(key, out serializer))
			{
				serializer = new XmlSerializer(typeof(List<T>), new XmlRootAttribute(table));
				m_serializers[key] = serializer;
			}
			return serializer;
		}
	}
}
