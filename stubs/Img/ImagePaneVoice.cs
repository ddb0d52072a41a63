// Stand-in for the imaging module's pane: the pane's voice commands.

using BRIVINO.Interfaces.Voice;
using Img.Image;

namespace Img.Control
{
	/// <summary>
	/// The image pane's vocabulary: selecting its images and viewing them by the chart's
	/// selected teeth or all of them.
	/// </summary>
	public class ImagePaneVoice
	{
		private ImagePane m_pane;
		private CommandList m_commands = new CommandList();

		public ImagePaneVoice(ImagePane pane)
		{
			m_pane = pane;
			long retCode = 100;
			m_commands.Add(new Command(new VocabItem(retCode++, "Select All Images"), "Voice_SelectAllImages"));
			m_commands.Add(new Command(new VocabItem(retCode++, "Unselect All Images"), "Voice_UnselectAllImages"));
			m_commands.Add(new Command(new VocabItem(retCode++, "View By Selected Teeth"), "Voice_ViewBySelectedTeeth"));
			m_commands.Add(new Command(new VocabItem(retCode++, "View All Images"), "Voice_ViewAllImages"));
		}

		public CommandList GetSubVocab()
		{
			return m_commands;
		}

		#region Voice Callbacks
		public bool Voice_SelectAllImages(Command vri, string Context, string RecogTxt)
		{
			m_pane.SelectAll(true);
			return true;
		}

		public bool Voice_UnselectAllImages(Command vri, string Context, string RecogTxt)
		{
			m_pane.SelectAll(false);
			return true;
		}

		public bool Voice_ViewBySelectedTeeth(Command vri, string Context, string RecogTxt)
		{
			RallatoImage.Service.ViewBySelectedTeeth = true;
			return true;
		}

		public bool Voice_ViewAllImages(Command vri, string Context, string RecogTxt)
		{
			RallatoImage.Service.ViewBySelectedTeeth = false;
			return true;
		}
		#endregion
	}
}
