/*
 * Tests of the chart window's pane layouts: the reserved views under View > Chart Views, layouts
 * saved, renamed and deleted by name, and the window state carried from one close to the next
 * start. The private dock and toolbar managers are read by reflection, and menu tools are clicked
 * through OthersTests.Click. Each test opens the chart with Open and closes it inside its TestData
 * scope.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Rallato.POAssist.Progress;
using Rallato.Shared.Nondb;
using Rallato.Shared.Settings.Chart;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class LayoutsTests
	{
		/// <summary>
		/// These are the pane keys Work Chart leaves open, in the dock manager's order; a freshly
		/// opened chart shows the same set.
		/// </summary>
		private static readonly string[] WorkChart = { "ProcButtonsPane", "ProcCodesPane", "ProgressNotesPane" };

		private static T Field<T>(ChartForm form, string name)
		{
			return (T)typeof(ChartForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private static string[] OpenPanes(ChartForm form)
		{
			// Keys of the panes that are not closed, in the dock manager's pane order, so every
			// comparison depends on that order.
			return Field<UltraDockManager>(form, "DockManager").ControlPanes.Cast<DockableControlPane>().Where(pane => !pane.Closed).Select(pane => pane.Key).ToArray();
		}

		private static UltraToolbarsManager Toolbars(ChartForm form)
		{
			return Field<UltraToolbarsManager>(form, "ToolbarsManager");
		}

		private static StateButtonTool StateButton(ChartForm form, string key)
		{
			return (StateButtonTool)Toolbars(form).Tools[key];
		}

		/// <summary>
		/// Opens the chart with layouts saved while imaging was installed, so the image pane stays
		/// as the layout leaves it.
		/// </summary>
		private static ChartForm Open()
		{
			// Written before the form is constructed, so the setting is already in place when the
			// chart starts.
			RegFuncs.WriteAppSettings("Image", "InstalledWhenSaved", 1u);
			ChartForm form = new ChartForm();
			form.Show();
			// Pumps pending window messages before the caller inspects panes and tools.
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// View &gt; Chart Views: each reserved layout leaves open the panes it names; Restore
		/// Default System shows the toolbars again.
		/// </summary>
		[Fact]
		public void ReservedLayoutsOpenThePanesTheyName()
		{
			using (new TestData())
			{
				ChartForm form = Open();
				Assert.Equal(WorkChart, OpenPanes(form));
				OthersTests.Click(form, "ViewFullScrChartViewMenuItem");
				Assert.Empty(OpenPanes(form));
				OthersTests.Click(form, "ViewProgNotesViewMenuItem");
				Assert.Equal(new[] { "ProgressNotesPane" }, OpenPanes(form));
				OthersTests.Click(form, "ViewPresenterLayoutMenuItem");
				// The presenter layout adds PresenterPane after the progress notes.
				Assert.Equal(new[] { "ProgressNotesPane", "PresenterPane" }, OpenPanes(form));
				OthersTests.Click(form, "ViewWorkChartViewMenuItem");
				Assert.Equal(WorkChart, OpenPanes(form));
				// The charting toolbar is hidden and another layout applied first, so that Restore
				// Default System has to bring back both the panes and the toolbar.
				StateButton(form, "ViewChartingToolbarMenuItem").Checked = false;
				OthersTests.Click(form, "ViewFullScrChartViewMenuItem");
				OthersTests.Click(form, "RestoreDefaultSystemMenuItem");
				Assert.Equal(WorkChart, OpenPanes(form));
				Assert.True(Toolbars(form).Toolbars["Charting"].Visible);
				Assert.True(StateButton(form, "ViewChartingToolbarMenuItem").Checked);
				form.Close(true);
			}
		}

		/// <summary>
		/// Save Current Layout refuses an empty and a reserved name, then saves under a new one:
		/// the layout is in the View &gt; Chart Views menu and applies from it. Manage Views
		/// renames and deletes it.
		/// </summary>
		[Fact]
		public void SavedLayoutIsInTheMenuAppliesAndIsRenamedAndDeleted()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				ChartForm form = Open();
				PopupMenuTool views = (PopupMenuTool)Toolbars(form).Tools["ViewChartViewsSubMenu"];
				OthersTests.Click(form, "ViewProgNotesViewMenuItem");
				StateButton(form, "ViewChartingToolbarMenuItem").Checked = false;
				// One naming dialog takes three attempts: empty, a reserved name, then a padded
				// name. The first two leave the dialog open with a message.
				driver.On<Form>(dialog =>
				{
					TextBox name = ModalDriver.Find<TextBox>(dialog, "nameTextBox");
					ModalDriver.Click(dialog, "okButton");
					Assert.Equal("A name must be entered.", ModalDriver.Find<Label>(dialog, "messageLabel").Text);
					name.Text = "Work Chart";
					ModalDriver.Click(dialog, "okButton");
					Assert.Equal("\"Work Chart\" is reserved.", ModalDriver.Find<Label>(dialog, "messageLabel").Text);
					// Surrounding spaces are dropped, so the menu tool's key becomes "Mine".
					name.Text = " Mine ";
					ModalDriver.Click(dialog, "okButton");
				});
				OthersTests.Click(form, "SaveCurrentLayoutMenuItem");
				driver.AssertDone();
				// The saved layout's tool sits just before Save Current Layout in the submenu; for
				// example, at index 4 when that item is at 5.
				Assert.Equal(views.Tools.IndexOf("SaveCurrentLayoutMenuItem") - 1, views.Tools.IndexOf("Mine"));

				// Restoring the defaults first makes applying "Mine" visible: it brings back the
				// progress-notes-only panes and the hidden charting toolbar saved with it.
				OthersTests.Click(form, "RestoreDefaultSystemMenuItem");
				OthersTests.Click(form, "Mine");
				Assert.Equal(new[] { "ProgressNotesPane" }, OpenPanes(form));
				Assert.False(Toolbars(form).Toolbars["Charting"].Visible);
				Assert.False(StateButton(form, "ViewChartingToolbarMenuItem").Checked);

				driver.On<Form>(dialog =>
				{
					ModalDriver.Find<ListBox>(dialog, "namesListBox").SelectedIndex = 0;
					ModalDriver.Find<TextBox>(dialog, "nameTextBox").Text = "Yours";
					ModalDriver.Click(dialog, "okButton");
					ModalDriver.Click(dialog, "cancelButton");
				});
				OthersTests.Click(form, "ManageViewsMenuItem");
				// After the rename, the old key is gone from the menu and the new one is present.
				Assert.Equal(-1, views.Tools.IndexOf("Mine"));
				Assert.NotEqual(-1, views.Tools.IndexOf("Yours"));
				driver.On<Form>(dialog =>
				{
					ModalDriver.Find<ListBox>(dialog, "namesListBox").SelectedIndex = 0;
					ModalDriver.Click(dialog, "deleteButton");
					ModalDriver.Click(dialog, "cancelButton");
				});
				OthersTests.Click(form, "ManageViewsMenuItem");
				driver.AssertDone();
				Assert.Equal(-1, views.Tools.IndexOf("Yours"));
				form.Close(true);
			}
		}

		/// <summary>
		/// The window, the panes and the chart options in force at close, and the display theme,
		/// are the next start's.
		/// </summary>
		[Fact]
		public void SettingsInForceAtCloseAreTheNextStarts()
		{
			using (new TestData())
			{
				ChartForm form = Open();
				// Each option is stored negated, so setting it flips it whatever its starting
				// state; the reopened chart must then restore values that differ from the ones it
				// started with.
				bool[] options = { !StateButton(form, "AutoStateButton").Checked, !StateButton(form, "AlwaysViewChartNotationsMenuItem").Checked, !StateButton(form, "PaintBySelectViewMenuItem").Checked };
				form.Bounds = new Rectangle(40, 50, 700, 500);
				OthersTests.Click(form, "ViewProgNotesViewMenuItem");
				StateButton(form, "AutoStateButton").Checked = options[0];
				StateButton(form, "AlwaysViewChartNotationsMenuItem").Checked = options[1];
				StateButton(form, "PaintBySelectViewMenuItem").Checked = options[2];
				OthersTests.Click(form, "SetupViewWithConditionsMenuItem");
				// The private flag is set by reflection and read back after reopening through
				// VerifyBeforeVoicePost.
				typeof(ChartForm).GetField("m_VerifyVoiceProcedurePost", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
				ChartAppearance.TreatmentPlanColor = Color.Lime;
				form.Close(true);

				// Changed after the close, so only the value saved at close can give Lime once the
				// chart reopens.
				ChartAppearance.TreatmentPlanColor = Color.Red;
				form = Open();
				Assert.Equal(new Rectangle(40, 50, 700, 500), form.Bounds);
				Assert.Equal(new[] { "ProgressNotesPane" }, OpenPanes(form));
				Assert.Equal(options, new[] { StateButton(form, "AutoStateButton").Checked, StateButton(form, "AlwaysViewChartNotationsMenuItem").Checked, StateButton(form, "PaintBySelectViewMenuItem").Checked });
				Assert.True(StateButton(form, "SetupViewWithConditionsMenuItem").Checked);
				Assert.Equal(EViewInvalidCondition.ViewWithConditions, Field<ProgressFilter>(form, "m_progressFilter").ViewInvalidCondition);
				Assert.True(form.VerifyBeforeVoicePost);
				Assert.Equal(Color.Lime, ChartAppearance.TreatmentPlanColor);
				form.Close(true);
			}
		}
	}
}
