namespace Rallato.Customizer
{
	/// <summary>
	/// The look of a theme dialog.
	/// </summary>
	public enum EThemeManagerFlavor
	{
		Rallato2002
	}
}
