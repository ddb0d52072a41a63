// Stand-in for the imaging module: its entry point, the imaging service.

namespace Img.Image
{
	/// <summary>
	/// The imaging service, its event handlers and its modules.
	/// </summary>
	public static class RallatoImage
	{
		public delegate void ImagesSelectedChangedHandler(object sender, int imagesSelected);
		public delegate void ViewBySelectedTeethChangedHandler(object sender, bool viewBySelectedTeeth);
		public delegate void ImageCountChangedHandler(object sender, int imageCount);

		/// <summary>
		/// The imaging modules the chart switches between.
		/// </summary>
		public enum ModuleType
		{
			EasyIntraoral,
			TWAINInterface,
			EasyCosmetics,
			EasyVideo,
			EasyMovie,
			EasyPatientEducation,
			EasySlideShow,
			EasyDigitalXray
		}

		private static readonly RallatoImageService m_service = new RallatoImageService();

		public static RallatoImageService Service
		{
			get { return m_service; }
		}
	}
}
