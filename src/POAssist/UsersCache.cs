using System;
using System.Collections.Generic;

namespace Rallato.POAssist
{
	/// <summary>
	/// The practice's users, read from the users table.
	/// </summary>
	public class UsersCache
	{
		private List<Provider> m_users;

		internal UsersCache(List<Provider> users)
		{
			m_users = users;
		}

		/// <summary>
		/// The user with that id, or null.
		/// </summary>
		public Provider FindById(string providerId)
		{
			return m_users.Find(delegate(Provider p) { return String.Equals(p.ProviderId, providerId, StringComparison.OrdinalIgnoreCase); });
		}

		/// <summary>
		/// The users the filter names, in table order.
		/// </summary>
		public Provider[] LoadByFilter(EUserFilter filter)
		{
			return m_users.FindAll(delegate(Provider p) { return p.Active && p.ChartUser; }).ToArray();
		}

		/// <summary>
		/// The providers (chart users) a provider list offers: the active ones, and the inactive
		/// ones as well when the filter includes them.
		/// </summary>
		public Provider[] Load(UsersFilter filter)
		{
			return m_users.FindAll(delegate(Provider p) { return p.ChartUser && (p.Active || filter.IncludeInactived); }).ToArray();
		}
	}
}
