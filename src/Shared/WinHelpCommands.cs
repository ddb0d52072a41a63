namespace Rallato.Shared
{
	/// <summary>
	/// WinHelp's commands.
	/// </summary>
	public static class WinHelpCommands
	{
		public const uint HELP_CONTENTS = 0x0003;
	}
}
