/*
 * Tests image acquisition in the chart through its private image count and image pane, reading
 * ChartForm and service fields by reflection. Each acquired image belongs to the patient in view
 * and records the tooth positions selected when it was taken. The view-by-selected-teeth option
 * filters on those positions.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Img.Image;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class ImagingTests
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		private static int ImageCount(ChartForm form)
		{
			// Reads the private m_ImageCount field, which follows the images of the patient in
			// view.
			return (int)typeof(ChartForm).GetField("m_ImageCount", Private).GetValue(form);
		}

		[Fact]
		public void AcquisitionsAddThePatientsImagesAndViewBySelectedTeethNarrowsThem()
		{
			using (new TestData())
			{
				ChartForm form = new ChartForm();
				try
				{
					form.Show();
					form.SetStartupPatient(1);
					// The selection at acquisition becomes the image's positions: the sensor image
					// gets 3 and 4, while the scanner and intraoral images get 30.
					form.m_teeth2dControl.SelectedToothPositions = new short[] { 3, 4 };
					OthersTests.Click(form, "ImageAquireXrayBySensorMenuItem");
					Assert.Equal(1, ImageCount(form));
					form.m_teeth2dControl.SelectedToothPositions = new short[] { 30 };
					OthersTests.Click(form, "ImageAquireXrayByScannerMenuItem");
					OthersTests.Click(form, "ImageAquireIntraoralMenuItem");
					Assert.Equal(3, ImageCount(form));

					// Another patient has none of them; the first one has them back.
					form.SetStartupPatient(2);
					Assert.Equal(0, ImageCount(form));
					form.SetStartupPatient(1);
					Assert.Equal(3, ImageCount(form));

					ListView images = (ListView)form.ImagePane.Controls[0];
					// With 4 and 5 selected, the filter keeps only the sensor image, whose
					// positions 3 and 4 share tooth 4; the two images at 30 are hidden.
					form.m_teeth2dControl.SelectedToothPositions = new short[] { 4, 5 };
					UltraToolbarsManager tools = (UltraToolbarsManager)typeof(ChartForm).GetField("ToolbarsManager", Private).GetValue(form);
					((StateButtonTool)tools.Tools["ImageViewBySelectTeethMenuItem"]).Checked = true;
					Assert.Equal(new[] { "Sensor X-ray" }, images.Items.Cast<ListViewItem>().Select(item => ((ImageRecord)item.Tag).Kind));
					((StateButtonTool)tools.Tools["ImageViewBySelectTeethMenuItem"]).Checked = false;
					Assert.Equal(3, images.Items.Count);
					Assert.Equal(new short[] { 30 }, images.Items.Cast<ListViewItem>().Select(item => (ImageRecord)item.Tag).Single(image => image.Kind == "Intraoral").Positions);
				}
				finally
				{
					form.Close(true);
				}

				// The closed chart is no longer held by the shared service's count event.
				Delegate countHandlers = (Delegate)typeof(RallatoImageService).GetField("ImageCountChanged", Private).GetValue(RallatoImage.Service);
				// The event's backing field is null when nothing is subscribed, so an empty list
				// stands in for the check.
				Assert.DoesNotContain(countHandlers?.GetInvocationList() ?? new Delegate[0], handler => handler.Target == form);
			}
		}
	}
}
