namespace Rallato.Strings
{
	/// <summary>
	/// The program's texts. No string tables ship, so each text is the default its caller gives.
	/// </summary>
	public static class StringMgr
	{
		public static string RallatoGetString(Module module, string key, string defaultText)
		{
			return defaultText;
		}

		public static string RallatoGetString(string key, string defaultText)
		{
			return defaultText;
		}

		public enum Module
		{
			Chart,
			ChartResources
		}
	}
}
