using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Customizer;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class LayoutsTests
	{
		private static readonly string[] Reserved = { "Work Chart", "Full Screen Chart", "Progress Notes", "Planner", "Restore", "Perio" };
		private static readonly string[] Panes = { "PresenterPane", "ClinicalNotesPane", "ProgressNotesPane", "ProcCodesPane", "ProcButtonsPane", "PerioPane", "GraphicChartPane" };

		/// <summary>
		/// A form with the chart's panes and a toolbar, keeping its settings as the chart does.
		/// </summary>
		private sealed class LayoutForm : Form, ILayoutMananger
		{
			public UltraToolbarsManager ToolbarsManager;
			public UltraDockManager DockManager;
			public string[] Menu;
			public int Finalized;
			public bool Auto;
			private Container m_components = new Container();

			public LayoutForm()
			{
				ToolbarsManager = new UltraToolbarsManager(m_components);
				ToolbarsManager.DockWithinContainer = this;
				Controls.Add(new UltraToolbarsDockArea { ToolbarsManager = ToolbarsManager, DockedPosition = DockedPosition.Top });
				ToolbarsManager.Toolbars.Add(new UltraToolbar("Charting"));
				ToolbarsManager.EndInit();
				DockManager = new UltraDockManager(m_components);
				DockAreaPane area = new DockAreaPane(DockedLocation.DockedBottom);
				area.Panes.AddRange(Panes.Select(key => new DockableControlPane { Key = key, Control = new Label() }).ToArray<DockablePaneBase>());
				DockManager.DockAreas.Add(area);
				DockManager.HostControl = this;
				DockManager.EndInit();
			}

			public string[] OpenPanes
			{
				get { return Panes.Where(key => !DockManager.PaneFromKey(key).Closed).ToArray(); }
			}

			public bool SkipSave(CustomizationInfo info)
			{
				return false;
			}

			public object GetSaveSetting(CustomizationInfo info)
			{
				CustomizerCollection settings = new CustomizerCollection();
				settings.AddUltraToolbarManager("TBM1.0", ToolbarsManager);
				settings.AddUltraDockManager("UDM", DockManager);
				if (info.Type != ECustomizationType.EOnlyLayout)
				{
					settings.AddFormPosAndSize("SPS", this);
					settings.AddItem("AutoS", Auto);
				}
				return settings;
			}

			public void ApplyResourceSetting(CustomizationInfo info, object savedSettings)
			{
				CustomizerCollection settings = (CustomizerCollection)savedSettings;
				settings.ApplyFormPosAndSize("SPS", this);
				Auto = (bool)(settings.GetItem("AutoS") ?? Auto);
				settings.ApplyUltraToolbarManager("TBM1.0", ToolbarsManager, true);
				settings.ApplyUltraDockManager("UDM", DockManager);
			}

			public string LookupKey
			{
				get { return "Startup"; }
			}

			public void RefreshMenuItems(string[] layoutNames)
			{
				Menu = layoutNames;
			}

			public void FinalizeLayout()
			{
				Finalized++;
			}

			protected override void Dispose(bool disposing)
			{
				m_components.Dispose();
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Each reserved layout leaves open the panes it names, and the form follows it.
		/// </summary>
		[Fact]
		public void ReservedLayoutsOpenThePanesTheyName()
		{
			using (new TestData())
			using (LayoutForm form = new LayoutForm())
			{
				LayoutManager layouts = new LayoutManager(form, "tester", "Chart", Reserved);
				layouts.ApplyDefaultLayout("Full Screen Chart");
				Assert.Empty(form.OpenPanes);
				layouts.ApplyDefaultLayout("Work Chart");
				Assert.Equal(new[] { "ProgressNotesPane", "ProcCodesPane", "ProcButtonsPane" }, form.OpenPanes);
				layouts.ApplyDefaultLayout("Progress Notes");
				Assert.Equal(new[] { "ProgressNotesPane" }, form.OpenPanes);
				layouts.ApplyDefaultLayout("Planner");
				Assert.Equal(new[] { "PresenterPane", "ProgressNotesPane" }, form.OpenPanes);
				layouts.ApplyDefaultLayout("Perio");
				Assert.Equal(new[] { "ProgressNotesPane", "PerioPane" }, form.OpenPanes);
				form.ToolbarsManager.Toolbars["Charting"].Visible = false;
				layouts.ApplyDefaultLayout("Restore");
				Assert.Equal(new[] { "ProgressNotesPane", "ProcCodesPane", "ProcButtonsPane" }, form.OpenPanes);
				Assert.True(form.ToolbarsManager.Toolbars["Charting"].Visible);
				Assert.Equal(6, form.Finalized);
			}
		}

		/// <summary>
		/// Save Current Layout refuses a reserved and an empty name, then saves under a new one:
		/// the layout is in the menu and applies. Manage Views renames and deletes it.
		/// </summary>
		[Fact]
		public void SavedLayoutIsInTheMenuAppliesAndIsRenamedAndDeleted()
		{
			using (new TestData())
			using (LayoutForm form = new LayoutForm())
			using (ModalDriver driver = new ModalDriver())
			{
				LayoutManager layouts = new LayoutManager(form, "tester", "Chart", Reserved);
				Assert.Empty(form.Menu);
				layouts.ApplyDefaultLayout("Progress Notes");
				form.ToolbarsManager.Toolbars["Charting"].Visible = false;
				driver.On<Form>(dialog =>
				{
					TextBox name = ModalDriver.Find<TextBox>(dialog, "nameTextBox");
					ModalDriver.Click(dialog, "okButton");
					Assert.Equal("A name must be entered.", ModalDriver.Find<Label>(dialog, "messageLabel").Text);
					name.Text = "Work Chart";
					ModalDriver.Click(dialog, "okButton");
					Assert.Equal("\"Work Chart\" is reserved.", ModalDriver.Find<Label>(dialog, "messageLabel").Text);
					name.Text = " Mine/1 ";
					ModalDriver.Click(dialog, "okButton");
				});
				layouts.SaveAsNewLayout();
				driver.AssertDone();
				Assert.Equal(new[] { "Mine/1" }, form.Menu);

				layouts.ApplyDefaultLayout("Restore");
				layouts.ApplyLayout("tester", "Mine/1", ECustomizationType.LayoutChart, true);
				Assert.Equal(new[] { "ProgressNotesPane" }, form.OpenPanes);
				Assert.False(form.ToolbarsManager.Toolbars["Charting"].Visible);

				driver.On<Form>(dialog =>
				{
					ModalDriver.Find<ListBox>(dialog, "namesListBox").SelectedIndex = 0;
					ModalDriver.Find<TextBox>(dialog, "nameTextBox").Text = "Yours";
					ModalDriver.Click(dialog, "okButton");
					ModalDriver.Click(dialog, "cancelButton");
				});
				layouts.ManageCustomLayouts();
				Assert.Equal(new[] { "Yours" }, form.Menu);
				driver.On<Form>(dialog =>
				{
					ModalDriver.Find<ListBox>(dialog, "namesListBox").SelectedIndex = 0;
					ModalDriver.Click(dialog, "deleteButton");
					ModalDriver.Click(dialog, "cancelButton");
				});
				layouts.ManageCustomLayouts();
				driver.AssertDone();
				Assert.Empty(form.Menu);
			}
		}

		/// <summary>
		/// The settings kept at close come back at the next start; a user with none starts with
		/// the Work Chart layout.
		/// </summary>
		[Fact]
		public void SettingsKeptAtCloseComeBackAtNextStart()
		{
			using (new TestData())
			{
				using (LayoutForm form = new LayoutForm())
				{
					new LayoutManager(form, "tester", "Chart", Reserved).ApplyStarupLayout();
					Assert.Equal(new[] { "ProgressNotesPane", "ProcCodesPane", "ProcButtonsPane" }, form.OpenPanes);
					Assert.Equal(1, form.Finalized);
					form.Bounds = new Rectangle(40, 50, 600, 400);
					form.Auto = true;
					form.DockManager.PaneFromKey("PerioPane").Closed = false;
					new LayoutManager(form, "tester", "Chart", Reserved).SaveAsStartupLayout();
				}
				using (LayoutForm form = new LayoutForm())
				{
					new LayoutManager(form, "tester", "Chart", Reserved).ApplyStarupLayout();
					Assert.Equal(new Rectangle(40, 50, 600, 400), form.Bounds);
					Assert.True(form.Auto);
					Assert.Equal(new[] { "ProgressNotesPane", "ProcCodesPane", "ProcButtonsPane", "PerioPane" }, form.OpenPanes);
				}
			}
		}
	}
}
