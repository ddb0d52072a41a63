/*
 * Holds a chart display theme as one dictionary from setting name to value, so the typed
 * properties, the ChartAppearance copy and the XML form all share the same entries. The properties
 * reach that dictionary under their own names through CallerMemberName. LoadRegistrySettings fills
 * it from ChartAppearance, and ApplyRegistrySettings writes it back. ReadXml and WriteXml move it
 * to and from element text through ChartAppearance's text conversion.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Rallato.Common.Interfaces.Settings;
using Rallato.Shared.Settings.Chart;

namespace Rallato.Chart.DisplaySetup
{
	/// <summary>
	/// A chart display theme: a title and the display settings, held under ChartAppearance's
	/// names for them. In XML each setting is an element named after it, holding its text
	/// (e.g. &lt;TreatmentPlanColor&gt;Red&lt;/TreatmentPlanColor&gt;); the title is ThemeName.
	/// </summary>
	public class DisplayTheme : ITheme, IXmlSerializable
	{
		/// <summary>
		/// Starts empty, so reading a property before LoadRegistrySettings, ReadXml or its setter
		/// has stored its name throws KeyNotFoundException.
		/// </summary>
		private Dictionary<string, object> m_settings = new Dictionary<string, object>();

		public DisplayTheme()
		{
		}

		#region Settings
		/// <summary>
		/// Title and ShowLandRLegend pass their key explicitly; the others are keyed by property
		/// name, e.g. TreatmentPlanColor under "TreatmentPlanColor".
		/// </summary>
		public string Title { get { return Get<string>("ThemeName"); } set { Set(value, "ThemeName"); } }
		public Color TreatmentPlanColor { get { return Get<Color>(); } set { Set(value); } }
		public Color CompletedWorkColor { get { return Get<Color>(); } set { Set(value); } }
		public Color ExistingWorkColor { get { return Get<Color>(); } set { Set(value); } }
		public Color ConditionColor { get { return Get<Color>(); } set { Set(value); } }
		public Color ExistingOtherWorkColor { get { return Get<Color>(); } set { Set(value); } }
		public Color InnerColor { get { return Get<Color>(); } set { Set(value); } }
		public Color GingivaColor { get { return Get<Color>(); } set { Set(value); } }
		public Color SelectionColor { get { return Get<Color>(); } set { Set(value); } }
		public Color NumberColor { get { return Get<Color>(); } set { Set(value); } }
		public Color ClinicalNotesColor { get { return Get<Color>(); } set { Set(value); } }
		public Color ExamsColor { get { return Get<Color>(); } set { Set(value); } }
		public bool ShowGingivaLines { get { return Get<bool>(); } set { Set(value); } }
		public bool UseColorsInProgressNotes { get { return Get<bool>(); } set { Set(value); } }
		public EToothSets TeethSet { get { return Get<EToothSets>(); } set { Set(value); } }
		public EBackgroundStyle BackgroundStyle { get { return Get<EBackgroundStyle>(); } set { Set(value); } }
		public bool ShowLandRLegend { get { return Get<bool>("LandRLegends"); } set { Set(value, "LandRLegends"); } }

		public string ThemeName
		{
			get { return Title; }
		}
		#endregion

		#region Registry
		/// <summary>
		/// Takes the settings in force (ChartAppearance's).
		/// </summary>
		public void LoadRegistrySettings()
		{
			foreach (string name in ChartAppearance.SettingNames)
			{
				m_settings[name] = ChartAppearance.GetSetting(name);
			}
		}

		/// <summary>
		/// Puts the theme's settings in force: ChartAppearance keeps them and the chart redraws.
		/// </summary>
		public void ApplyRegistrySettings()
		{
			// Only names present in the dictionary are passed on, so a theme read from XML with
			// fewer elements sets only those settings.
			foreach (KeyValuePair<string, object> setting in m_settings)
			{
				ChartAppearance.SetSetting(setting.Value, setting.Key);
			}
		}
		#endregion

		/// <summary>
		/// The title, as lists show the theme.
		/// </summary>
		public override string ToString()
		{
			return Title;
		}

		#region IXmlSerializable Members
		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// Consumes the wrapper element. Each child then becomes one entry, and
			// ReadElementContentAsString moves past that child before the next IsStartElement
			// test.
			reader.ReadStartElement();
			while (reader.IsStartElement())
			{
				string name = reader.LocalName;
				m_settings[name] = ChartAppearance.FromText(name, reader.ReadElementContentAsString());
			}
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			foreach (KeyValuePair<string, object> setting in m_settings)
			{
				// No wrapper is written here; the serializer writes the enclosing element, which
				// ReadXml's ReadStartElement and ReadEndElement match.
				writer.WriteElementString(setting.Key, ChartAppearance.ToText(setting.Value));
			}
		}
		#endregion

		private T Get<T>([CallerMemberName] string name = null)
		{
			// This is an unboxing cast, so the stored value must be exactly of type T, e.g. a
			// Color for the colour properties, or the cast throws.
			return (T)m_settings[name];
		}

		private void Set(object value, [CallerMemberName] string name = null)
		{
			m_settings[name] = value;
		}
	}
}
