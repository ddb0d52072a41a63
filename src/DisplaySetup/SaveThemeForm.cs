/*
 * Runs a modal dialog that saves a display theme under a name the user chooses, and lets the user
 * rename or delete the non-built-in themes already in the collection. Launch fills the dialog with
 * the collection and the theme, then blocks in ShowDialog, then copies the resulting title back
 * onto the theme and returns it. OK adds the theme or replaces a theme of the same title. Cancel
 * clears the title unless the theme being saved was renamed in the meantime. A rename is edited in
 * a text box laid over the list item. The renamingTheme flag ties together the Leave, Cancel-click
 * and Enter paths so that each rename is either committed or dropped.
 */
namespace Rallato.Chart.DisplaySetup
{
    using Rallato.Strings;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// All changes are made directly on m_displayCollection, which Launch sets before the dialog is
    /// shown.
    /// </summary>
    internal class SaveThemeForm : System.Windows.Forms.Form
    {
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor themeNameEditor;
        private Infragistics.Win.Misc.UltraButton okButton;
        private Infragistics.Win.Misc.UltraButton cancelButton;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.ListBox themesListBox;
        private MenuItem deleteMenuItem;
        private MenuItem renameMenuItem;
        private ContextMenu contextMenu1;
        private TextBox renameEditBox;
        private System.ComponentModel.Container components;

        //member variables
        private DisplayThemeCollection m_displayCollection;
        /// <summary>
        /// Its Title is the dialog's result: OK sets it to the typed name, and Cancel sets it to
        /// empty or to the renamed name.
        /// </summary>
        private DisplayTheme m_newTheme;
        /// <summary>
        /// Set by renameEditBox_Leave when Cancel takes focus during a rename, so the Click that
        /// follows only ends the rename and leaves the dialog open. Also set while a rename is
        /// being committed, so that a nested Leave does nothing.
        /// </summary>
        private bool renamingTheme = false;
        /// <summary>
        /// Holds the new name when the theme whose title matches m_newTheme.Title is renamed, so
        /// that Cancel returns that name instead of an empty title.
        /// </summary>
        private string renamedTheCurrentlyDisplayedTheme = "";
        /// <summary>
        /// Titles compared exactly and case-sensitively. Matching themes are left out of the list,
        /// cannot be replaced through OK, and get the modified suffix in Launch.
        /// </summary>
        string[] systemThemes = {"Blue Haven Default", "Blue Sky",
                                "Classic Chart", "Parchment", 
                                "Seashore","Silver Bells", "Snow Day",
                                "Steel Monkey"};
        
        public SaveThemeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the final title, which is empty after a plain Cancel. If newTheme.Title is
        /// "Parchment", the editor starts as "Parchment" plus the localized suffix, by default
        /// "Parchment [Modified]", so a built-in theme is never offered under its own name.
        /// </summary>
        public static string Launch( DisplayThemeCollection currentItems, DisplayTheme newTheme)
        {
            using SaveThemeForm dlg = new SaveThemeForm();
            dlg.m_displayCollection = currentItems;
            dlg.m_newTheme = newTheme;

            if (dlg.IsSystemTheme(newTheme.Title))
            {
                string modifiedSuffix = StringMgr.RallatoGetString(StringMgr.Module.Chart, "ThemeTitleModified", " [Modified]");
                dlg.themeNameEditor.Text = newTheme.Title + modifiedSuffix;
            }
            else
            {
                dlg.themeNameEditor.Text = newTheme.Title;
            }

            // The list must be built after m_displayCollection is set and before the modal loop
            // starts.
            dlg.PopulateListBox();
            dlg.ShowDialog();
		
            currentItems = dlg.m_displayCollection;
            // The dialog keeps its own reference to the theme, so this writes the title chosen in
            // the dialog back onto the theme the caller passed in.
            newTheme.Title = dlg.m_newTheme.Title;

            return dlg.m_newTheme.Title;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.themeNameEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.okButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.themesListBox = new System.Windows.Forms.ListBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.deleteMenuItem = new System.Windows.Forms.MenuItem();
            this.renameMenuItem = new System.Windows.Forms.MenuItem();
            this.renameEditBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.themeNameEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(8, 184);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel1.TabIndex = 2;
            this.ultraLabel1.Text = "Theme &Name:";
            // 
            // themeNameEditor
            // 
            this.themeNameEditor.Location = new System.Drawing.Point(8, 200);
            this.themeNameEditor.Name = "themeNameEditor";
            this.themeNameEditor.Size = new System.Drawing.Size(160, 21);
            this.themeNameEditor.TabIndex = 3;
            this.themeNameEditor.TextChanged += new System.EventHandler(this.themeNameEditor_TextChanged);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(8, 232);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(96, 232);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(8, 8);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(48, 16);
            this.ultraLabel2.TabIndex = 0;
            this.ultraLabel2.Text = "&Themes:";
            // 
            // themesListBox
            // 
            this.themesListBox.ContextMenu = this.contextMenu1;
            this.themesListBox.Location = new System.Drawing.Point(8, 24);
            this.themesListBox.Name = "themesListBox";
            this.themesListBox.Size = new System.Drawing.Size(160, 147);
            this.themesListBox.Sorted = true;
            this.themesListBox.TabIndex = 1;
            this.themesListBox.SelectedIndexChanged += new System.EventHandler(this.themesListBox_SelectedIndexChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.deleteMenuItem,
                                                                                          this.renameMenuItem});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Index = 0;
            this.deleteMenuItem.Text = "&Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.Index = 1;
            this.renameMenuItem.Text = "&Rename";
            this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
            // 
            // renameEditBox
            // 
            this.renameEditBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.renameEditBox.Enabled = false;
            this.renameEditBox.Location = new System.Drawing.Point(88, 8);
            this.renameEditBox.MaxLength = 50;
            this.renameEditBox.Name = "renameEditBox";
            this.renameEditBox.Size = new System.Drawing.Size(72, 20);
            this.renameEditBox.TabIndex = 6;
            this.renameEditBox.Text = "";
            this.renameEditBox.Visible = false;
            this.renameEditBox.Leave += new System.EventHandler(this.renameEditBox_Leave);
            this.renameEditBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.renameEditBox_KeyUp);
            // 
            // SaveThemeForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.Text = "Save Theme";
            this.ClientSize = new System.Drawing.Size(178, 266);
            this.ControlBox = false;
            this.Controls.Add(this.renameEditBox);
            this.Controls.Add(this.themesListBox);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.themeNameEditor);
            this.Controls.Add(this.ultraLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveThemeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.themeNameEditor)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Rebuilds both menu labels from the current selection every time the menu opens. If
        /// "Mine" is selected, the labels read "&amp;Delete Mine" and "&amp;Rename Mine". With no
        /// selection, {0} becomes empty and both items are disabled.
        /// </summary>
        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
            string selectedTheme = "";
            if (themesListBox.SelectedItem != null)
            {
                selectedTheme = (string)themesListBox.SelectedItem;
            }

            string labelSpec = StringMgr.RallatoGetString(StringMgr.Module.Chart, "DeleteTheme", "&Delete {0}");
            string labelText = string.Format(labelSpec, selectedTheme);
            contextMenu1.MenuItems[0].Text = labelText;

            labelSpec = StringMgr.RallatoGetString(StringMgr.Module.Chart, "RenameTheme", "&Rename {0}");
            labelText = string.Format(labelSpec, selectedTheme);
            contextMenu1.MenuItems[1].Text = labelText;

            contextMenu1.MenuItems[0].Enabled = selectedTheme != "";
            contextMenu1.MenuItems[1].Enabled = selectedTheme != "";
        }

        /// <summary>
        /// Validates the trimmed name, then either adds m_newTheme or replaces an existing theme of
        /// the same title. Every rejected path sets DialogResult to None so the dialog stays open.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            string themeName = themeNameEditor.Text.Trim();
            if (themeName.Length == 0)
            {
                string title = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                string mustEnterTheTheme = StringMgr.RallatoGetString(StringMgr.Module.Chart, "MustEnterTheme", "A Theme name must be entered");
                MessageBox.Show(mustEnterTheTheme, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DisplayTheme foundTheme;
            // Matches titles exactly against the whole collection, including built-in themes that
            // are not shown in the list.
            if (FindThemeByName(out foundTheme, themeName))
            {
                bool found = false;
                // If the match is a built-in title, the name is refused outright and no replace
                // prompt is shown.
                for (int i = 0; i < systemThemes.Length; i++)
                {
                    if (foundTheme.Title.Equals(systemThemes[i]))
                    {
                        string title = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                        string themeAlreadyExists = StringMgr.RallatoGetString(StringMgr.Module.Chart, "ThemeAlreadyExists", "{0} already exists.");
                        string realText = string.Format(themeAlreadyExists, themeName);
                        MessageBox.Show(realText, title, MessageBoxButtons.OK);
                        found = true;
                        themeNameEditor.Focus();
                        DialogResult = DialogResult.None;
                        break;
                    }
                }
                if (!found)
                {
                    string title = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                    string replaceThemeAlreadyExists = StringMgr.RallatoGetString(StringMgr.Module.Chart, "ReplaceThemeAlreadyExists", "{0} already exists. Do you want to replace it?");
                    string realText = string.Format(replaceThemeAlreadyExists, themeName);
                    if (MessageBox.Show(realText, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // The old theme is removed first so the collection never holds two themes
                        // with the same title.
                        m_displayCollection.Remove(foundTheme);
                        // The title is set before Add, so the stored theme already carries its new
                        // name.
                        m_newTheme.Title = themeName;
                        m_displayCollection.Add(m_newTheme);
                        Close();
                    }
                    else
                    {
                        themeNameEditor.Focus();
                        DialogResult = DialogResult.None;
                    }
                }
            }
            else
            {
                m_newTheme.Title = themeName;
                m_displayCollection.Add(m_newTheme);
                Close();
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // When renamingTheme is true, this click follows a Cancel that ended an in-place
            // rename. It clears the flag and keeps the dialog open instead of closing it.
            if (!renamingTheme)
            {
                if (renamedTheCurrentlyDisplayedTheme.Length > 0)
                {
                    m_newTheme.Title = renamedTheCurrentlyDisplayedTheme;
                }
                else
                {
                    m_newTheme.Title = "";
                }
                // Escape reaches this handler too, because cancelButton is the form's
                // CancelButton.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                renamingTheme = false;
                DialogResult = DialogResult.None;
            }
        }
        /// <summary>
        /// Runs only through the menu, which is disabled when nothing is selected. The old name is
        /// stored in themeNameEditor because renameEditBox_Leave uses that text to find the theme
        /// to rename.
        /// </summary>
        private void renameMenuItem_Click(object sender, System.EventArgs e)
        {
            int selectedIndex = themesListBox.SelectedIndex;
            this.themeNameEditor.Text = themesListBox.SelectedItem.ToString();
            // OK is disabled so the old name in themeNameEditor cannot be saved while the rename
            // is open.
            this.okButton.Enabled = false;
            if (selectedIndex >= 0)
            {
                // Making the list box the parent lets the item rectangle's coordinates place the
                // edit box directly over the selected row.
                renameEditBox.Parent = themesListBox;
                renameEditBox.Location = themesListBox.GetItemRectangle(selectedIndex).Location;
                renameEditBox.Width = themesListBox.GetItemRectangle(selectedIndex).Width;
                renameEditBox.Text = (string)themesListBox.SelectedItem;
                renameEditBox.SelectionStart = 0;
                renameEditBox.SelectionLength = renameEditBox.Width;
                renameEditBox.Enabled = true;
                renameEditBox.Visible = true;
                renameEditBox.Focus();
            }
        }
        /// <summary>
        /// Commits or abandons the rename when the edit box loses focus. If Cancel took focus, it
        /// rebuilds the list and discards the change. Otherwise it commits unless a commit is
        /// already running.
        /// </summary>
        private void renameEditBox_Leave(object sender, System.EventArgs e)
        {
            int selectedIndex = themesListBox.SelectedIndex;
            if (cancelButton.Focused)
            {
                this.PopulateListBox();
                themesListBox.SelectedIndex = selectedIndex;
                themeNameEditor.Text = "";
                renameEditBox.Enabled = false;
                renameEditBox.Visible = false;
                renamingTheme = true;
            }
            else if (!renamingTheme)
            {
                renamingTheme = true;
                this.renameEditBox.Text = this.renameEditBox.Text.Trim();
                DisplayTheme renamedTheme;
                // An empty name after trimming is rejected, and the list is rebuilt to the old
                // titles.
                if (this.renameEditBox.Text.Length == 0)
                {
                    string title = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                    string mustEnterName = StringMgr.RallatoGetString(StringMgr.Module.Chart, "MustEnterName", "You must Enter a name!");
                    MessageBox.Show(mustEnterName, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.PopulateListBox();
                    themesListBox.SelectedIndex = selectedIndex;
                    renameEditBox.Enabled = false;
                    renameEditBox.Visible = false;
                }
                else if (!this.renameEditBox.Text.Equals(this.themeNameEditor.Text) && FindThemeByName(out renamedTheme, renameEditBox.Text))
                {
                    string title = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                    string themeAlreadyExists = StringMgr.RallatoGetString(StringMgr.Module.Chart, "ThemeAlreadyExists", "{0} already exists.");
                    string realText = string.Format(themeAlreadyExists, renameEditBox.Text);
                    MessageBox.Show(realText, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    themesListBox.SelectedIndex = selectedIndex;
                    renameEditBox.Enabled = false;
                    renameEditBox.Visible = false;
                }
                else
                {
                    // Records the new name when the theme being renamed is the one being saved, so
                    // that Cancel returns the renamed title.
                    if (this.themeNameEditor.Text.Equals(this.m_newTheme.Title))
                    {
                        renamedTheCurrentlyDisplayedTheme = renameEditBox.Text;
                    }
                    if (FindThemeByName(out renamedTheme, themeNameEditor.Text))
                    {
                        // IndexOf, Remove and Insert keep the theme at the same position in the
                        // collection. Only the list's display is sorted.
                        int collectionIndex = this.m_displayCollection.IndexOf(renamedTheme);
                        this.m_displayCollection.Remove(renamedTheme);
                        renamedTheme.Title = this.renameEditBox.Text;
                        this.m_displayCollection.Insert(collectionIndex, renamedTheme);
                        PopulateListBox();
                        renameEditBox.Enabled = false;
                        renameEditBox.Visible = false;
                    }
                }
                // Clearing the editor also disables OK through themeNameEditor_TextChanged.
                themeNameEditor.Text = "";
                renamingTheme = false;
            }
        }

        /// <summary>
        /// After a confirmed delete, the same list position is selected again, or the last item if
        /// that position no longer exists. For example, deleting index 2 of three items leaves two,
        /// so index 1 is selected.
        /// </summary>
        private void deleteMenuItem_Click(object sender, System.EventArgs e)
        {
            int selectedIndex = themesListBox.SelectedIndex;
            if (themesListBox.SelectedItem != null)
            {
                string themeSelected = (string) themesListBox.SelectedItem;
                string title = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                string deleteThemeName = StringMgr.RallatoGetString(StringMgr.Module.Chart, "DeleteThemeName", "Delete {0}?");
                string realText = string.Format(deleteThemeName, themeSelected);
                DisplayTheme foundTheme;
                if (MessageBox.Show(realText, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    if (FindThemeByName(out foundTheme, themeSelected))
                    {
                        // The list is built from the collection, so the list is rebuilt right
                        // after the removal.
                        m_displayCollection.Remove(foundTheme);
                        PopulateListBox();
                        themeNameEditor.Text = "";
                    }
                }
            }
            if (themesListBox.Items.Count > 0)
            {
                if (selectedIndex >= themesListBox.Items.Count)
                {
                    themesListBox.SelectedIndex = themesListBox.Items.Count - 1;
                }
                else
                {
                    themesListBox.SelectedIndex = selectedIndex;
                }
                themeNameEditor.Text = themesListBox.SelectedItem.ToString();
            }
            else
            {
                themeNameEditor.Text = "";
            }
            // Keeps the dialog open after the menu action.
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Does a linear, case-sensitive search and returns the first theme whose title matches. On
        /// a miss, foundTheme is a new DisplayTheme that is not in the collection, so callers must
        /// check the return value before using it.
        /// </summary>
        private bool FindThemeByName(out DisplayTheme foundTheme, string name)
        {
            foundTheme = new DisplayTheme();
            foreach (DisplayTheme displayTheme in m_displayCollection)
            {
                if (displayTheme.Title == name)
                {
                    foundTheme = displayTheme;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selecting a row copies its title into the editor, which makes that title the default
        /// target for OK.
        /// </summary>
        private void themesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (themesListBox.SelectedItem != null)
            {
                themeNameEditor.Text = themesListBox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Only an exactly empty text disables OK. A name of only spaces enables OK, and
        /// okButton_Click then rejects it after trimming.
        /// </summary>
        private void themeNameEditor_TextChanged(object sender, System.EventArgs e)
        {
            if (themeNameEditor.Text.Equals(""))
            {
                okButton.Enabled = false;
            }
            else
            {
                okButton.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Uses exact string equality against systemThemes, so a different case or an added suffix
        /// does not count as built-in.
        /// </summary>
        bool IsSystemTheme(string newThemeName)
        {
            bool anSSystemTheme = false;
            foreach (string t in systemThemes)
            {
                if (t == newThemeName)
                {
                    anSSystemTheme = true;
                    break;
                }
            }
            return anSSystemTheme;
        }

        /// <summary>
        /// Clears the list and adds every title in the collection except built-in titles. The list
        /// box is Sorted, so list indexes follow alphabetical order, not collection order.
        /// </summary>
        private void PopulateListBox()
        {
            bool isSystemTheme;
            themesListBox.Items.Clear();
            foreach (DisplayTheme d in m_displayCollection)
            {
                isSystemTheme = false;
                foreach (string m in systemThemes)
                {
                    if (d.Title.Equals(m))
                    {
                        isSystemTheme = true;
                        break;
                    }
                }
                if (!isSystemTheme)
                {
                    themesListBox.Items.Add(d.Title);
                }
            }
        }

        /// <summary>
        /// Handles Alt+T and Alt+N directly. T focuses the list and selects its first item when
        /// there is one. N focuses the name editor. Any other character returns false, which
        /// reports it as not handled.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            bool processed = true;
            switch ((int) charCode)
            {
                case (int) 't':
                case (int) 'T':
                    if (!themesListBox.Items.Count.Equals(0))
                    {
                        themesListBox.SelectedIndex = 0;
                    }
                    themesListBox.Focus();
                    break;
                case (int) 'N':
                case (int) 'n':
                    this.themeNameEditor.Focus();
                    break;
                default:
                    processed = false;
                    break;
            }
            return processed;
        }

        /// <summary>
        /// Enter moves focus away, which raises Leave on the edit box and so commits the rename.
        /// </summary>
        private void renameEditBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Any key other than Enter is left to the text box.
            if (e.KeyValue == (int)Keys.Enter)
                themeNameEditor.Focus();
        }
    }
}
