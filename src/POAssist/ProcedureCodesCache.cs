using System;
using System.Collections.Generic;

namespace Rallato.POAssist
{
	/// <summary>
	/// The practice's procedure codes and their categories.
	/// </summary>
	public class ProcedureCodesCache
	{
		private List<ProcedureCodeRecord> m_codes;
		private List<ProcedureCategory> m_categories;

		internal ProcedureCodesCache(List<ProcedureCodeRecord> codes, List<ProcedureCategory> categories)
		{
			m_codes = codes;
			m_categories = categories;
		}

		/// <summary>
		/// Every code, in table order.
		/// </summary>
		public ProcedureCodeRecord[] Codes
		{
			get { return m_codes.ToArray(); }
		}

		/// <summary>
		/// Every category, in table order.
		/// </summary>
		public ProcedureCategory[] Categories
		{
			get { return m_categories.ToArray(); }
		}

		/// <summary>
		/// The code with that ADA code (case ignored), or null.
		/// </summary>
		public ProcedureCodeRecord LookUpByADACode(string adaCode)
		{
			return m_codes.Find(delegate(ProcedureCodeRecord c) { return String.Equals(c.ADACode, adaCode, StringComparison.OrdinalIgnoreCase); });
		}

		/// <summary>
		/// The code with that id, or null.
		/// </summary>
		public ProcedureCodeRecord LookUpById(int codeId)
		{
			return m_codes.Find(delegate(ProcedureCodeRecord c) { return c.CodeId == codeId; });
		}
	}
}
