namespace Rallato.Customizer
{
	/// <summary>
	/// A form whose settings are kept per user: it gives them as a CustomizerCollection and takes
	/// them back.
	/// </summary>
	public interface ICustomizable
	{
		/// <summary>
		/// True when the settings are not to be saved this time.
		/// </summary>
		bool SkipSave(CustomizationInfo CustInfo);

		/// <summary>
		/// Applies settings GetSaveSetting gave (a CustomizerCollection).
		/// </summary>
		void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings);

		/// <summary>
		/// The form's settings of the given kind, as a CustomizerCollection.
		/// </summary>
		object GetSaveSetting(CustomizationInfo CustInfo);

		/// <summary>
		/// The name the form's own settings are kept under.
		/// </summary>
		string LookupKey { get; }
	}
}
