/*
 * Keeps the clinical-note templates array given at construction and hands that same array out
 * through Templates.
 */
using Rallato.POAssist.CNSupport;

namespace Rallato.POAssist
{
	/// <summary>
	/// The practice's clinical-note templates.
	/// </summary>
	public class ClinicalNoteTemplatesCache
	{
		private CNTemplate[] m_templates;

		internal ClinicalNoteTemplatesCache(CNTemplate[] templates)
		{
			// No copy or null check is made, so Templates returns this exact reference, null
			// included.
			m_templates = templates;
		}

		public CNTemplate[] Templates
		{
			get { return m_templates; }
		}
	}
}
