using System;
using System.Collections;

namespace Rallato.Persist
{
	/// <summary>
	/// The records a load returned, in the order they were stored.
	/// </summary>
	public class EntityCollection : IEnumerable
	{
		private ArrayList m_items = new ArrayList();

		public EntityCollection()
		{
		}

		public EntityCollection(IEnumerable items)
		{
			foreach (object item in items)
			{
				m_items.Add(item);
			}
		}

		public int Count
		{
			get { return m_items.Count; }
		}

		public object this[int index]
		{
			get { return m_items[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}
	}
}
