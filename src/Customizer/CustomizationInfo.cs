namespace Rallato.Customizer
{
	/// <summary>
	/// What a customization being saved or applied is for.
	/// </summary>
	public class CustomizationInfo
	{
		private ECustomizationType m_type;

		public CustomizationInfo(ECustomizationType type)
		{
			m_type = type;
		}

		public ECustomizationType Type
		{
			get { return m_type; }
		}
	}
}
