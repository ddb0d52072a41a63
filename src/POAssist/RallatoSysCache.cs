/*
 * Every public property calls Load before returning its field, so the four caches are filled
 * together on first use and all refilled on the first access after the database path changes;
 * between changes each access costs one path lookup and one string comparison.
 */
using System.Collections.Generic;
using Rallato.Persist;
using Rallato.POAssist.CNSupport;
using Rallato.Shared.Nondb;

namespace Rallato.POAssist
{
	/// <summary>
	/// The practice-wide data (practice, users, procedure codes, clinical-note templates), read
	/// from the database folder and read again when RegFuncs.GetDatabasePath() names another one.
	/// </summary>
	public static class RallatoSysCache
	{
		private static string m_databasePath;
		private static PracticeInfo m_practice;
		private static UsersCache m_users;
		private static ProcedureCodesCache m_procedureCodes;
		private static ClinicalNoteTemplatesCache m_clinicalNoteTemplates;

		public static PracticeInfo Practice
		{
			get { Load(); return m_practice; }
		}

		public static UsersCache Users
		{
			get { Load(); return m_users; }
		}

		public static ProcedureCodesCache ProcedureCodes
		{
			get { Load(); return m_procedureCodes; }
		}

		public static ClinicalNoteTemplatesCache ClinicalNoteTemplates
		{
			get { Load(); return m_clinicalNoteTemplates; }
		}

		private static void Load()
		{
			string path = RegFuncs.GetDatabasePath();
			if (path == m_databasePath)
			{
				return;
			}
			List<PracticeInfo> practice = XmlTable.Load<PracticeInfo>("practice");
			// Only the first practice record is used, and an empty table gives a default
			// PracticeInfo, so Practice is not null after a load.
			m_practice = practice.Count > 0 ? practice[0] : new PracticeInfo();
			m_users = new UsersCache(XmlTable.Load<Provider>("users"));
			m_procedureCodes = new ProcedureCodesCache(XmlTable.Load<ProcedureCodeRecord>("procedurecodes"), XmlTable.Load<ProcedureCategory>("procedurecategories"));
			m_clinicalNoteTemplates = new ClinicalNoteTemplatesCache(XmlTable.Load<CNTemplate>("cntemplates").ToArray());
			// The path is recorded last, so a table load that throws leaves the old path and the
			// next access tries the whole load again.
			m_databasePath = path;
		}
	}
}
