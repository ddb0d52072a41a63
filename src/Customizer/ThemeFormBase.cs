using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.Interfaces.Settings;
using Rallato.Shared.Legacy;

namespace Rallato.Customizer.ThemeManager
{
	/// <summary>
	/// Base of a dialog that edits a theme. It holds the list of the manager's themes and the
	/// Save Theme, Manage Themes, OK and Cancel buttons, which the derived form places (the
	/// reserve buttons and the list's label stay hidden). The derived form shows a theme in
	/// ApplyThemeToDialog, builds one from its controls in GetThemeFromDialog, and calls
	/// SetThemeModifiedBit when it changes the theme in force; closed with OK after such a
	/// change, the dialog's theme becomes the manager's current theme. A derived form that is
	/// ICustomizable has its settings restored on load and kept on close, per user, under the
	/// customization name.
	/// </summary>
	public class ThemeFormBase : Form
	{
		protected Button saveThemeButton;
		protected Button manageThemeButton;
		protected Button saveReserveButton;
		protected Button manageReserveButton;
		protected Button OKButton;
		protected Button cancelButton;
		protected ComboBox themeComboBox;
		protected Label themesLabel;
		protected ISettingsManager _themeManager;

		private string m_customizationName;
		private bool m_themeModified = false;

		protected ThemeFormBase(string customizationName, Type themeType, ISettingsManager themeManager, EThemeManagerFlavor flavor)
		{
			m_customizationName = customizationName;
			_themeManager = themeManager;
			// A title from the start, so the client size the derived form sets allows for the
			// caption.
			Text = "Themes";

			themesLabel = new Label();
			themesLabel.Visible = false;
			themeComboBox = new ComboBox();
			themeComboBox.Name = "themeComboBox";
			themeComboBox.Size = new Size(372, 21);
			saveThemeButton = new Button();
			saveThemeButton.Name = "saveThemeButton";
			saveThemeButton.Click += new EventHandler(saveThemeButton_Click);
			manageThemeButton = new Button();
			manageThemeButton.Name = "manageThemeButton";
			manageThemeButton.Text = "&Manage...";
			manageThemeButton.Click += new EventHandler(manageThemeButton_Click);
			saveReserveButton = new Button();
			saveReserveButton.Visible = false;
			manageReserveButton = new Button();
			manageReserveButton.Visible = false;
			OKButton = new Button();
			OKButton.Name = "OKButton";
			OKButton.Size = new Size(75, 24);
			OKButton.Text = "OK";
			cancelButton = new Button();
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(75, 24);
			cancelButton.Text = "Cancel";
			Controls.AddRange(new Control[] { themesLabel, themeComboBox, saveThemeButton, manageThemeButton, saveReserveButton, manageReserveButton, OKButton, cancelButton });
		}

		#region For derived forms
		/// <summary>
		/// Finishes construction once the derived form's controls exist: fills the theme list.
		/// </summary>
		protected void DoExtraContructionStuff()
		{
			FillThemeList();
			themeComboBox.SelectedIndexChanged += new EventHandler(themeComboBox_SelectedIndexChanged);
		}

		/// <summary>
		/// Marks that the theme in force has changed in this dialog.
		/// </summary>
		protected void SetThemeModifiedBit()
		{
			m_themeModified = true;
		}

		/// <summary>
		/// Shows the theme in the dialog's controls.
		/// </summary>
		protected virtual void ApplyThemeToDialog(ITheme theme)
		{
		}

		/// <summary>
		/// Builds a theme from the dialog's controls.
		/// </summary>
		protected virtual void GetThemeFromDialog(ref ITheme outTheme)
		{
		}
		#endregion

		#region Form events
		/// <summary>
		/// Shows the name of the theme in force, then restores the form's settings.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			themeComboBox.Text = _themeManager.CurrentTheme.ThemeName;
			ICustomizable customizable = this as ICustomizable;
			if (customizable != null)
			{
				Customization.Apply(customizable, ECustomizationType.LayoutChart, CustomFileName);
			}
			base.OnLoad(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			if (DialogResult == DialogResult.OK && m_themeModified)
			{
				ITheme theme = null;
				GetThemeFromDialog(ref theme);
				_themeManager.CurrentTheme = theme;
			}
			ICustomizable customizable = this as ICustomizable;
			if (customizable != null)
			{
				Customization.Save(customizable, ECustomizationType.LayoutChart, CustomFileName);
			}
			base.OnClosed(e);
		}
		#endregion

		#region Event handlers
		private void themeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ITheme theme = themeComboBox.SelectedItem as ITheme;
			if (theme != null)
			{
				ApplyThemeToDialog(theme);
			}
		}

		/// <summary>
		/// Lets the manager save the dialog's theme; a theme it saved becomes the chosen one.
		/// </summary>
		private void saveThemeButton_Click(object sender, EventArgs e)
		{
			ITheme theme = null;
			GetThemeFromDialog(ref theme);
			ITheme saved = _themeManager.SaveTheme(theme);
			FillThemeList();
			if (saved != null)
			{
				themeComboBox.SelectedItem = saved;
			}
		}

		private void manageThemeButton_Click(object sender, EventArgs e)
		{
			_themeManager.ManageThemes();
			FillThemeList();
		}
		#endregion

		/// <summary>
		/// Lists the manager's themes, keeping the theme shown (under its new name if renamed).
		/// </summary>
		private void FillThemeList()
		{
			string text = themeComboBox.SelectedItem != null ? themeComboBox.SelectedItem.ToString() : themeComboBox.Text;
			themeComboBox.Items.Clear();
			foreach (ITheme theme in _themeManager.Themes)
			{
				themeComboBox.Items.Add(theme);
			}
			themeComboBox.Text = text;
		}

		private string CustomFileName
		{
			get { return Customization.GetCustomFileName(Password.GetLoggedUserId(), null, m_customizationName, false); }
		}
	}
}
