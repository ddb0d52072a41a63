using System.Linq;
using System.Windows.Forms;
using Img.Control;
using Img.Image;
using Rallato.Chart.Engine2D;
using Rallato.POAssist;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class ImagingTests
	{
		[Fact]
		public void AcquisitionsAddThePatientsImagesAndViewBySelectedTeethNarrowsThem()
		{
			using (TestData data = new TestData())
			using (ImagePane pane = new ImagePane())
			using (Rallato2DTeethControl chart = new Rallato2DTeethControl())
			{
				RallatoImageService service = RallatoImage.Service;
				Patient patient = new Patient();
				patient.Select(1);
				int count = -1;
				RallatoImage.ImageCountChangedHandler counted = (sender, imageCount) => count = imageCount;
				service.ImageCountChanged += counted;
				try
				{
					pane.Init();
					service.Patient = patient;
					service.Chart = chart;
					Assert.Equal(0, count);

					chart.SelectedToothPositions = new short[] { 3, 4 };
					service.DoAcquireDigitalXray(new[] { "3", "4" });
					Assert.Equal(1, count);
					chart.SelectedToothPositions = new short[] { 30 };
					service.DoAcquirePhosphorPlate(new[] { "30" });
					service.DoAcquireIntraoralImage();
					Assert.Equal(3, count);

					// Another patient has none of them; the first one has them back.
					patient.Select(2);
					Assert.Equal(0, count);
					patient.Select(1);
					Assert.Equal(3, count);

					ListView images = (ListView)pane.Controls[0];
					chart.SelectedToothPositions = new short[] { 4, 5 };
					service.ViewBySelectedTeeth = true;
					Assert.Equal(new[] { "Sensor X-ray" }, images.Items.Cast<ListViewItem>().Select(item => ((ImageRecord)item.Tag).Kind));
					service.ViewBySelectedTeeth = false;
					Assert.Equal(3, images.Items.Count);
				}
				finally
				{
					service.ImageCountChanged -= counted;
					service.Patient = null;
					service.Chart = null;
				}
			}
		}
	}
}
