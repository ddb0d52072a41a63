using System.IO;

namespace Rallato.Customizer
{
	/// <summary>
	/// Keeps a form's layouts: the user's startup layout (the form's settings at close, under the
	/// form's LookupKey), the layouts the user saves by name, and the reserved layouts, which the
	/// system keeps in its own folder. The first reserved name is the layout a user without a
	/// startup layout starts with.
	/// </summary>
	public class LayoutManager
	{
		private ILayoutMananger m_form;
		private string m_userId;
		private string m_moduleName;
		private string[] m_reservedNames;

		/// <summary>
		/// Shows the user's saved layouts on the form at once.
		/// </summary>
		public LayoutManager(ILayoutMananger form, string userId, string moduleName, string[] reservedLayoutNames)
		{
			m_form = form;
			m_userId = userId;
			m_moduleName = moduleName;
			m_reservedNames = reservedLayoutNames;
			RefreshMenu();
		}

		#region Startup and reserved layouts
		/// <summary>
		/// Applies the user's startup layout, or the first reserved layout when the user has none.
		/// </summary>
		public void ApplyStarupLayout()
		{
			if (!Customization.Apply(m_form, ECustomizationType.LayoutChart, StartupFileName))
			{
				Customization.Apply(m_form, ECustomizationType.LayoutChart, LayoutFileName(null, m_reservedNames[0], true));
			}
			m_form.FinalizeLayout();
		}

		/// <summary>
		/// Keeps all the form's settings as the user's startup layout.
		/// </summary>
		public void SaveAsStartupLayout()
		{
			Customization.Save(m_form, ECustomizationType.LayoutChart, StartupFileName);
		}

		public void ApplyDefaultLayout(string reservedName)
		{
			Customization.Apply(m_form, ECustomizationType.LayoutChart, LayoutFileName(null, reservedName, true));
			m_form.FinalizeLayout();
		}
		#endregion

		#region Saved layouts
		/// <summary>
		/// Asks for a name and keeps the form's toolbars and panes under it, replacing a layout
		/// saved under that name before.
		/// </summary>
		public void SaveAsNewLayout()
		{
			string name = NamesForm.AskName("Save Current Layout", SavedNames, m_reservedNames);
			if (name != null)
			{
				Customization.Save(m_form, ECustomizationType.EOnlyLayout, LayoutFileName(m_userId, name, false));
				RefreshMenu();
			}
		}

		/// <summary>
		/// Lets the user rename and delete the saved layouts.
		/// </summary>
		public void ManageCustomLayouts()
		{
			NamesForm.Manage("Manage Views", SavedNames, m_reservedNames,
				delegate(string name, string newName)
				{
					File.Move(LayoutFileName(m_userId, name, false), LayoutFileName(m_userId, newName, false));
				},
				delegate(string name)
				{
					File.Delete(LayoutFileName(m_userId, name, false));
				});
			RefreshMenu();
		}

		/// <summary>
		/// Applies a layout the user saved; with finalizeLayout, the form then follows it.
		/// </summary>
		public void ApplyLayout(string userId, string layoutName, ECustomizationType type, bool finalizeLayout)
		{
			Customization.Apply(m_form, type, LayoutFileName(userId, layoutName, false));
			if (finalizeLayout)
			{
				m_form.FinalizeLayout();
			}
		}
		#endregion

		#region Private helper methods
		private string StartupFileName
		{
			get { return Customization.GetCustomFileName(m_userId, m_moduleName, m_form.LookupKey, false); }
		}

		private string LayoutsFolder
		{
			get { return m_moduleName + " Layouts"; }
		}

		private string[] SavedNames
		{
			get { return Customization.GetKeys(m_userId, LayoutsFolder); }
		}

		private string LayoutFileName(string userId, string name, bool reserved)
		{
			return Customization.GetCustomFileName(userId, LayoutsFolder, name, reserved);
		}

		private void RefreshMenu()
		{
			m_form.RefreshMenuItems(SavedNames);
		}
		#endregion
	}
}
