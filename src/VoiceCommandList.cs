/*
 * Keeps voiced command strings sorted, upper-casing every string key and value when stored and
 * when looked up, so matching ignores case.
 */
using System;
using System.Collections;

namespace Rallato.Chart
{
	public class VoiceCommandList:SortedList  //to be used for all voiced command strings
	{
		/// <summary>
		/// Keys differing only in case collide: adding "ok" after "OK" throws as a duplicate key,
		/// since both are stored as "OK".
		/// </summary>
		public override void Add( object key, object value )
		{
			// Both arguments must be strings; any other type becomes null through as, and ToUpper
			// then throws.
			base.Add((key as string).ToUpper(),(value as string).ToUpper());
		}

		public override bool Contains( object key )
		{
			return base.Contains((key as string).ToUpper());
		}

		public override bool ContainsKey( object key )
		{
			return base.ContainsKey((key as string).ToUpper());
		}

		public override bool ContainsValue( object value )
		{
			return base.ContainsValue((value as string).ToUpper());
		}

		public override int IndexOfKey( object key )
		{
			return base.IndexOfKey((key as string).ToUpper());
		}

		public override int IndexOfValue( object value )
		{
			return base.IndexOfValue((value as string).ToUpper());
		}

		public override void Remove( object key )
		{
			base.Remove((key as string).ToUpper());
		}

		public override void SetByIndex( int index, object value )
		{
			base.SetByIndex(index,(value as string).ToUpper());
		}

		public override object this[ object key ]
		{
			get
			{
				return base[(key as string).ToUpper()];
			}
			set
			{
				base[(key as string).ToUpper()]=(value as string).ToUpper();
			}
		}
	}
}
