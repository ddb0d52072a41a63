using System;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Chart.SelectForms
{
	/// <summary>
	/// Voice command handler for the quadrant selection form.
	/// Lets the user toggle the quadrants Upper Right, Upper Left, Lower Right, Lower Left, and confirm or cancel.
	/// </summary>
	public class QuadSelectFormVoice:IReceiveFromVoice
	{
		CommandList _CmdLst;
		int eOK,eCancel,eUpperRight,eUpperLeft,eLowerRight,eLowerLeft,eQuad1,eQuad2,eQuad3,eQuad4;
		IVoiceProvider _vp;
		QuadSelectForm _ViewForm;

		//Create the vocab list, to be used when this is active
		public QuadSelectFormVoice()
		{
			_CmdLst=new CommandList();

			// Vocab ids run consecutively from 100, so the ten commands get ids 100 to 109.
			long ti=100;
			eOK=_CmdLst.Add(new Command(new VocabItem(ti++,"OK") ,"Voice_OK"));
			eCancel=_CmdLst.Add(new Command(new VocabItem(ti++,"Cancel") ,"Voice_Cancel"));
			eUpperRight=_CmdLst.Add(new Command(new VocabItem(ti++,"Upper Right") ,"Voice_UpperRight"));
			eUpperLeft=_CmdLst.Add(new Command(new VocabItem(ti++,"Upper Left") ,"Voice_UpperLeft"));
			eLowerRight=_CmdLst.Add(new Command(new VocabItem(ti++,"Lower Right") ,"Voice_LowerRight"));
			eLowerLeft=_CmdLst.Add(new Command(new VocabItem(ti++,"Lower Left") ,"Voice_LowerLeft"));
			// add the numbers too
			eQuad1=_CmdLst.Add(new Command(new VocabItem(ti++,"Quadrant 1",
				"1","10","1 0","Quadrant 1","Quadrant 10","Quadrant 1 0","Quad 1","Quad 10","Quad 1 0") ,"Voice_UpperRight"));
			// Numbered quadrants reuse the named handlers: 1 upper right, 2 upper left, 3 lower
			// left, 4 lower right. A name and its number toggle the same box.
			eQuad2=_CmdLst.Add(new Command(new VocabItem(ti++,"Quadrant 2", 
				"2","20","2 0","Quadrant 2","Quadrant 20","Quadrant 2 0","Quad 2","Quad 20","Quad 2 0"),"Voice_UpperLeft"));
			eQuad3=_CmdLst.Add(new Command(new VocabItem(ti++,"Quadrant 3",
				"3","30","3 0","Quadrant 3","Quadrant 30","Quadrant 3 0","Quad 3","Quad 30","Quad 3 0"),"Voice_LowerLeft"));
			eQuad4=_CmdLst.Add(new Command(new VocabItem(ti++,"Quadrant 4",
				"4","40","4 0","Quadrant 4","Quadrant 40","Quadrant 4 0","Quad 4","Quad 40","Quad 4 0"),"Voice_LowerRight"));


		}

		/// <summary>
		/// Both objects must be injected before SendVocab or any voice callback, since every
		/// handler dereferences _vp or _ViewForm.
		/// </summary>
		internal void InjectVoiceSend(IVoiceProvider vp)
		{
			_vp=vp;
		}
		internal void InjectQuadSelectForm(QuadSelectForm qsf)
		{
			_ViewForm=qsf;
		}

		#region IReceiveFromVoice Members

		/// <summary>
		/// Only a session load and an incoming message act: a session load resends the vocabulary,
		/// an incoming message activates the form window, and any other code is ignored.
		/// </summary>
		public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
		{
			switch(RetCode)
			{
				case Command.SESSION_LOAD:
				SendVocab(_ViewForm,null);
					return;
				case Command.INCOMING_MESSAGE:
					break;
					default:
					return;
			}

			_vp.ActivateWindow(_ViewForm.Handle);

		}
		void ActivateCurVocab()
		{
		}

		/// <summary>
		/// Event handlers to load and unload the voice commands
		/// </summary>
		public void SendVocab(object sender, EventArgs e)
		{
			ActivateCurVocab();
			// Same context and command list as UnloadVocab; only the request code differs.
			_vp.Voice.SendCommand( "Select Quadrant", this,"SelectQuadrant",Command.SESSION_LOAD, _CmdLst) ;
		}

		public void UnloadVocab(object sender, EventArgs e)
		{
			ActivateCurVocab();
			_vp.Voice.SendCommand( "Select Quadrant", this,"SelectQuadrant",Command.SESSION_UNLOAD, _CmdLst) ;
		}
		//handlers for the buttons
		public bool Voice_OK(Command vri, string Context,string RecogTxt)
		{
			// Runs the same code as clicking the form's button.
			_ViewForm.ultraButton1_Click(_ViewForm,null);
			return true;
		}
		public bool Voice_Cancel(Command vri, string Context,string RecogTxt)
		{
			_ViewForm.DialogResult=DialogResult.Cancel;
			_ViewForm.Close();
			return true;
		}
		public bool Voice_UpperLeft(Command vri, string Context,string RecogTxt)
		{
			// Each quadrant command toggles, so saying it twice leaves the box as it was.
			_ViewForm.quadrantSelectionControl1.upperLeftCB.Checked=
				!_ViewForm.quadrantSelectionControl1.upperLeftCB.Checked;
			return true;
		}
		public bool Voice_UpperRight(Command vri, string Context,string RecogTxt)
		{
			_ViewForm.quadrantSelectionControl1.upperRightCB.Checked=
				!_ViewForm.quadrantSelectionControl1.upperRightCB.Checked;
			return true;
		}
		public bool Voice_LowerLeft(Command vri, string Context,string RecogTxt)
		{
			_ViewForm.quadrantSelectionControl1.lowerLeftCB.Checked=
				!_ViewForm.quadrantSelectionControl1.lowerLeftCB.Checked;
			return true;
		}
		public bool Voice_LowerRight(Command vri, string Context,string RecogTxt)
		{
			_ViewForm.quadrantSelectionControl1.lowerRightCB.Checked=
				!_ViewForm.quadrantSelectionControl1.lowerRightCB.Checked;
			return true;
		}


		#endregion
	}
}
