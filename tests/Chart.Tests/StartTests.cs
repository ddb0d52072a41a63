/*
 * Opens a chart window on a TestData copy and checks its title, the order of the top menus, and
 * that the 2D chart is the form's first child with a nonzero size. It then checks that the
 * Charting toolbar can be hidden and shown from View > Toolbars, and hidden from the Customize
 * dialog with the menu check following.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class StartTests
	{
		/// <summary>
		/// Yields the ToolStrips among a control's direct children, then recurses into every child,
		/// so strips nested at any depth are found.
		/// </summary>
		private static IEnumerable<ToolStrip> Strips(Control control)
		{
			return control.Controls.OfType<ToolStrip>().Concat(control.Controls.Cast<Control>().SelectMany(Strips));
		}

		/// <summary>
		/// Menu and toolbar items carry their toolbar tool in Tag, whose Key names the item; an
		/// item without one gives null.
		/// </summary>
		private static string Key(ToolStripItem item)
		{
			ToolBase tool = item.Tag as ToolBase;
			return tool == null ? null : tool.Key;
		}

		[Fact]
		public void ChartWindowOpensWithMenusToolbarsPanesAndChart()
		{
			using (new TestData())
			{
				ChartForm form = new ChartForm();
				try
				{
					form.Show();
					Application.DoEvents();

					Assert.Equal("Pelnero Patient Chart", form.Text);
					Assert.Equal(new[] { "FileSubMenu", "EditSubMenu", "ViewSubMenu", "ChartSubMenu", "ImageSubMenu", "SwitchToSubMenu", "SetupSubMenu", "HelpSubMenu" },
						form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(Key));
					Control chart = (Control)form.m_teeth2dControl;
					Assert.Same(form, chart.Parent);
					// Index 0 is the front of the z-order and, for docking, the control laid out
					// last, taking whatever space remains.
					Assert.Equal(0, form.Controls.GetChildIndex(chart));
					Assert.True(chart.Width > 0 && chart.Height > 0);
					Assert.True(form.ProgressNotes.Visible);

					// View > Toolbars > Charting hides the Charting toolbar and shows it again.
					ToolStrip charting = Strips(form).Single(strip => strip.Items.Cast<ToolStripItem>().Any(item => Key(item) == "AutoStateButton"));
					// Index 2 is View, by the menu order asserted above.
					ToolStripMenuItem view = (ToolStripMenuItem)form.MainMenuStrip.Items[2];
					ToolStripMenuItem toolbars = view.DropDownItems.OfType<ToolStripMenuItem>().Single(item => Key(item) == "ViewToolbarsSubMenu");
					ToolStripItem chartingItem = toolbars.DropDownItems.Cast<ToolStripItem>().Single(item => Key(item) == "ViewChartingToolbarMenuItem");
					chartingItem.PerformClick();
					Assert.False(charting.Visible);
					chartingItem.PerformClick();
					Assert.True(charting.Visible);

					// Customize hides it as well, and its View > Toolbars item follows.
					using (ModalDriver driver = new ModalDriver())
					{
						// The Customize dialog lists the toolbars in its only CheckedListBox;
						// unchecking Charting and closing must hide that toolbar.
						driver.On<Form>(dialog =>
						{
							CheckedListBox list = dialog.Controls.OfType<CheckedListBox>().Single();
							list.SetItemChecked(list.Items.Cast<UltraToolbar>().ToList().FindIndex(toolbar => toolbar.Text == "Charting"), false);
							dialog.Close();
						});
						toolbars.DropDownItems.Cast<ToolStripItem>().Single(item => Key(item) == "CustomizeToolbarsMenuItem").PerformClick();
						driver.AssertDone();
					}
					Assert.False(charting.Visible);
					Assert.False(((ToolStripMenuItem)chartingItem).Checked);
				}
				finally
				{
					// Runs even when an assertion fails, so the window never outlives the test.
					form.Close(true);
				}
			}
		}
	}
}
