namespace Rallato.Common.Interfaces.Settings
{
	/// <summary>
	/// A named set of display settings.
	/// </summary>
	public interface ITheme
	{
		string ThemeName { get; }
	}
}
