/*
 * Connects a voice engine to the surface selection dialog. The constructor fills a CommandList
 * with spoken phrases, each tied to the name of one of the public Voice_ methods below, and keeps
 * the index each Add returns. Before the other methods run, InjectVoiceSend and
 * InjectSurfaceSelectForm must supply the provider and the form, because both are used without
 * null checks. SendVocab and UnloadVocab first recompute which commands are shown from the form's
 * current state, then pass the whole list to the voice engine as activated or deactivated. The
 * Voice_ handlers act on the form by toggling checkboxes, XOR-ing paint flags, setting the posting
 * option, or accepting or cancelling and closing it.
 */
using System;
using Rallato.Shared;
using Rallato.Controls;
using BRIVINO.Interfaces.Voice;
using System.Windows.Forms;


namespace Rallato.Chart.SelectForms
{
  /// <summary>
  /// Voice Recognition support for SurfaceSelectForm.
  /// </summary>
  public class SurfaceSelectFormVoice : IReceiveFromVoice
	{
		//***************************************************************
    //*  Constructor                                                *
    //***************************************************************

    /// <summary>
    /// Set up all speech commands.
    /// </summary>
    public SurfaceSelectFormVoice()
		{
			// CmdNum starts at 100 and is post-incremented, so OK gets 100, Cancel 101, Use For
			// All 102 and so on down the list. Inserting a command in the middle shifts the number
			// of every later command.
			_CmdLst = new CommandList();
			long CmdNum = 100;
			// The index returned by Add is kept in the matching e-field so ActivateCurVocab can
			// reach this command again through _CmdLst[index].
			eOK = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "OK"), "Voice_OK"));
			eCancel = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Cancel"), "Voice_Cancel"));
			eUseForAll = _CmdLst.Add(new Command(new VocabItem(CmdNum++,"Use For All"), "Voice_UseForAll"));
			eClear = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Clear"), "Voice_Clear"));
			eAdd = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Add"), "Voice_Add"));
      // This VocabItem is given several strings, which all share one number and the handler
      // Voice_CuspPit.
      eCuspPit = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Cusps/Pits", "Cusps", "Pits", "Cusps Pits"), "Voice_CuspPit"));
      eForOneProc = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "For One Procedure", "For One Proc.", "For One Procedure"), "Voice_ForOneProc"));
      eForSeparateProc = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "For Separate Proc.", "For Separate Proc.", "For Separate Procedures"), "Voice_ForSeparateProc"));
      eMesial = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Mesial"), "Voice_Mesial"));
			// Incisal, Occlusal and Incisal/Occlusal are three commands with separate numbers, but
			// all name Voice_IncisalOcclusal, so any of them toggles the same checkbox.
			eIncisal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Incisal"), "Voice_IncisalOcclusal"));
			eOcclusal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Occlusal"), "Voice_IncisalOcclusal"));
			eIncisalOcclusal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Incisal/Occlusal", "Incisal Occlusal"), "Voice_IncisalOcclusal"));
			eDistal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Distal"), "Voice_Distal"));
			eLingual = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Lingual"), "Voice_Lingual"));
			// Facial, Buccal and Facial/Buccal likewise all name Voice_FacialBuccal and toggle the
			// one facial checkbox.
			eFacial = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Facial"), "Voice_FacialBuccal"));
			eBuccal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Buccal"), "Voice_FacialBuccal"));
			eFacialBuccal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Facial/Buccal", "Facial Buccal"), "Voice_FacialBuccal"));
			eClassFive = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Class Five"), "Voice_ClassFive"));
			ePitMesial = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Pit Mesial"), "Voice_PitMesial"));
			ePitMesiobuccal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Pit Mesiobuccal"), "Voice_PitMesiobuccal"));
			ePitMesiolingual = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Pit Mesiolingual"), "Voice_PitMesiolingual"));
			ePitDistal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Pit Distal"), "Voice_PitDistal"));
			ePitDistobuccal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Pit Distobuccal"), "Voice_PitDistobuccal"));
			ePitDistolingual = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Pit Distolingual"), "Voice_PitDistolingual"));
			eCuspMesiobuccal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Cusp Mesiobuccal"), "Voice_CuspMesiobuccal"));
			eCuspMesiolingual = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Cusp Mesiolingual"), "Voice_CuspMesiolingual"));
			eCuspDistobuccal = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Cusp Distobuccal"), "Voice_CuspDistobuccal"));
			eCuspDistoLingual = _CmdLst.Add(new Command(new VocabItem(CmdNum++, "Cusp Distolingual"), "Voice_CuspDistoLingual"));
		}

    //***************************************************************
    //*  Inject dependancies                                        *
    //***************************************************************
    internal void InjectVoiceSend(IVoiceProvider vp)
		{
			// Must be set before ReceiveCommand, SendVocab, UnloadVocab or any handler that
			// speaks, since _vp is dereferenced directly.
			_vp = vp;
		}
    internal void InjectSurfaceSelectForm( SurfaceSelectForm ssf )
    {
      // Must be set before vocabulary is sent, because ActivateCurVocab reads the form's controls
      // to decide which commands to show.
      _ViewForm = ssf;
    }
    

    //***************************************************************
    //*  IReceiveFromVoice Implementation                           *
    //***************************************************************

    /// <summary>
    /// Process message from the voice engine.
    /// </summary>
    /// <param name="Context">Information about context of what caused the call</param>
    /// <param name="RetCode">Messsage code from voice</param>
    /// <param name="RecognizedText">Ouput from the voice process if there is any</param>
    public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
		{
			// RetCode arrives as a long and is narrowed to int to match the enum cases; codes
			// other than the two below are ignored.
			switch ((int)RetCode)
			{
				case (int)VoiceReturnCode.Activated:
          // On activation the vocabulary is rebuilt and resent, so the shown commands match the
          // form as it is at that moment.
          SendVocab( _ViewForm, null );
          break;
				case (int)VoiceReturnCode.Recognized:
					// After a recognition the dialog's window is brought back to activation
					// through its handle.
					_vp.ActivateWindow(_ViewForm.Handle);
					break;
			}
		}

    //***************************************************************
    //*  Support Methods                                            *
    //***************************************************************
    /// <summary>
    /// Before sending voice commands, active the commands matching the current state.
    /// </summary>
    private void ActivateCurVocab()
    {
      // The Cusps/Pits command is offered only while ShowSRButton is enabled.
      _CmdLst[eCuspPit].Show = _ViewForm.ShowSRButton.Enabled;

      // Both posting commands are hidden first, so they stay hidden whenever the control is not
      // showing its posting options.
      _CmdLst[eForOneProc].Show = false;
      _CmdLst[eForSeparateProc].Show = false;
      if( _ViewForm.SurfSelectionControl.ShowProcPostingOptions )
      {
        // Only the option not already selected is offered: with ForOneProc selected, "For One
        // Procedure" is hidden and "For Separate Procedures" is shown.
        _CmdLst[eForOneProc].Show = _ViewForm.SurfSelectionControl.ProcedurePostingOption == ProcPostingOption.ForOneProc ? false : true;
        _CmdLst[eForSeparateProc].Show = _ViewForm.SurfSelectionControl.ProcedurePostingOption == ProcPostingOption.ForSeparateProcs ? false : true;
      }

      // Each pit and cusp command is shown only when the paint control reports that surface as
      // enabled. The other commands' Show values are never changed here.
      _CmdLst[ePitMesial].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_PIT_MESIAL );
      _CmdLst[ePitMesiobuccal].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_PIT_MESIOBUCCAL );
      _CmdLst[ePitMesiolingual].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_PIT_MESIOLINGUAL );
      _CmdLst[ePitDistal].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_PIT_DISTAL );
      _CmdLst[ePitDistobuccal].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_PIT_DISTOBUCCAL );
      _CmdLst[ePitDistolingual].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_PIT_DISTOLINGUAL );
      _CmdLst[eCuspMesiobuccal].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_CUSP_MESIOBUCCAL );
      _CmdLst[eCuspMesiolingual].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_CUSP_MESIOLINGUAL );
      _CmdLst[eCuspDistobuccal].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_CUSP_DISTOBUCCAL );
      _CmdLst[eCuspDistoLingual].Show = _ViewForm.surfacePaintSelectionControl.isPaintSurfaceEnabled( Shared.Nondb.PaintType.PAINT_SURF_CUSP_DISTOLINGUAL );
    }

    /// <summary>
    /// Send voice vocabulary list to the voice.
    /// </summary>
    /// <param name="sender">Calling process - ignored</param>
    /// <param name="e">Event arguments - ignored</param>
    public void SendVocab(object sender, EventArgs e)
		{
      // Show values are refreshed first so the engine receives a list that matches the current
      // form state.
      ActivateCurVocab();
      _vp.Voice.SendCommand("Surface Select", this, "SurfaceSelect", (int)VoiceReturnCode.Activated, _CmdLst);
		}

    /// <summary>
    /// Unload voice commands if dialog box is not in use.
    /// </summary>
    /// <param name="sender">Event sender - ignored.</param>
    /// <param name="e">Event arguments - ignored</param>
    public void UnloadVocab(object sender, EventArgs e)
    {
      ActivateCurVocab();
      // The same context strings and list are sent as in SendVocab, but with the Deactivated code.
      _vp.Voice.SendCommand("Surface Select", this, "SurfaceSelect", (int)VoiceReturnCode.Deactivated, _CmdLst);
    }

    //***************************************************************
    //*  Support Functions for Command Recognized                   *
    //***************************************************************
		public bool Voice_OK(Command vri, string Context, string RecogTxt)
		{
			// The accept button's handler runs before DialogResult is set and the form is closed,
			// so its work happens while the form is still open.
			_ViewForm.acceptButton_Click(_ViewForm, null);
			_ViewForm.DialogResult = DialogResult.OK;
			_ViewForm.Close();
			return true;
		}

		/// <summary>
		/// Unlike OK, no button handler runs; the form just closes with Cancel.
		/// </summary>
		public bool Voice_Cancel(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DialogResult = DialogResult.Cancel;
			_ViewForm.Close();
			return true;
		}

		public bool Voice_UseForAll(Command vri, string Context, string RecogTxt)
		{
			// The apply-all button's handler runs first, and the dialog then closes with
			// DialogResult.OK, as for OK.
			_ViewForm.ApplyAllButton_Click(_ViewForm, null);
			_ViewForm.DialogResult = DialogResult.OK;
			_ViewForm.Close();
			return true;
		}

    public bool Voice_ForOneProc(Command vri, string Context, string RecogTxt)
    {
      // Once this option is set, the next ActivateCurVocab hides this command and offers the
      // separate-procedures one instead.
      _ViewForm.SurfSelectionControl.ProcedurePostingOption = ProcPostingOption.ForOneProc;
      return true;
    }

    public bool Voice_ForSeparateProc(Command vri, string Context, string RecogTxt)
    {
      // Mirrors Voice_ForOneProc; the next vocabulary refresh hides this command.
      _ViewForm.SurfSelectionControl.ProcedurePostingOption = ProcPostingOption.ForSeparateProcs;
      return true;
    }

		public bool Voice_Clear(Command vri, string Context, string RecogTxt)
		{
			// Assigning an empty string empties the surface selection text.
			_ViewForm.SurfSelectionControl.SurfacesString = "";
			return true;
		}

		public bool Voice_Add(Command vri, string Context, string RecogTxt)
		{
			// Unlike Clear, this keeps the existing text and adds the surfaces currently selected.
			_ViewForm.SurfSelectionControl.AddSelectedSurfacesToString();
			return true;
		}

		public bool Voice_CuspPit(Command vri, string Context, string RecogTxt)
		{
			// Clicking the button changes which paint surfaces and buttons are enabled, so the
			// vocabulary is resent right after to update which pit and cusp commands are shown.
			// The recognized phrase is then spoken back and false is returned, unlike most
			// handlers, which return true.
			_ViewForm.ShowSRButton_Click(_ViewForm, null);
			SendVocab(null, null);
			_vp.Voice.Speak(RecogTxt);
			return false;
		}

		public bool Voice_Mesial(Command vri, string Context, string RecogTxt)
		{
			// A toggle, not a set: saying "Mesial" twice puts the checkbox back where it started.
			_ViewForm.SurfSelectionControl.MesialCheckEditor.Checked = !_ViewForm.SurfSelectionControl.MesialCheckEditor.Checked;
			return true;
		}

		public bool Voice_IncisalOcclusal(Command vri, string Context, string RecogTxt)
		{
			// All three incisal/occlusal phrases reach this toggle; the phrase actually heard is
			// spoken back and false is returned.
			_ViewForm.SurfSelectionControl.IncisalCheckEditor.Checked = !_ViewForm.SurfSelectionControl.IncisalCheckEditor.Checked;
			_vp.Voice.Speak(RecogTxt);
			return false;
		}
		
		public bool Voice_Distal(Command vri, string Context, string RecogTxt)
		{
			// Toggles the distal checkbox, so a repeated command undoes the first.
			_ViewForm.SurfSelectionControl.DistalCheckEditor.Checked = !_ViewForm.SurfSelectionControl.DistalCheckEditor.Checked;
			return true;
		}
			
		public bool Voice_Lingual(Command vri, string Context, string RecogTxt)
		{
			// Toggles the lingual checkbox in the same way.
			_ViewForm.SurfSelectionControl.LingualCheckEditor.Checked = !_ViewForm.SurfSelectionControl.LingualCheckEditor.Checked;
			return true;
		}

		public bool Voice_FacialBuccal(Command vri, string Context, string RecogTxt)
		{
			// Serves Facial, Buccal and Facial/Buccal; like the incisal handler it speaks the
			// heard phrase and returns false.
			_ViewForm.SurfSelectionControl.FacialCheckEditor.Checked = !_ViewForm.SurfSelectionControl.FacialCheckEditor.Checked;
			_vp.Voice.Speak(RecogTxt);
			return false;
		}
			
		public bool Voice_ClassFive(Command vri, string Context, string RecogTxt)
		{
			// Toggles the class five checkbox.
			_ViewForm.SurfSelectionControl.ClassFiveCheckEditor.Checked = !_ViewForm.SurfSelectionControl.ClassFiveCheckEditor.Checked;
			return true;
		}

		public bool Voice_PitMesial(Command vri, string Context, string RecogTxt)
		{
			// XOR flips only the PitMesial bit and keeps every other flag; saying the command
			// twice clears it again.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.PitMesial;
			return true;
		}

		public bool Voice_PitMesiobuccal(Command vri, string Context, string RecogTxt)
		{
			// Same XOR toggle for the PitMesiobuccal bit.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.PitMesiobuccal;
			return true;
		}
		public bool Voice_PitMesiolingual(Command vri, string Context, string RecogTxt)
		{
			// Same XOR toggle for the PitMesiolingual bit.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.PitMesiolingual;
			return true;
		}

		public bool Voice_PitDistal(Command vri, string Context, string RecogTxt)
		{
			// Same XOR toggle for the PitDistal bit.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.PitDistal;
			return true;
		}

		public bool Voice_PitDistobuccal(Command vri, string Context, string RecogTxt)
		{

			// Same XOR toggle for the PitDistobuccal bit.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.PitDistobuccal;
			return true;
		}

		public bool Voice_PitDistolingual(Command vri, string Context, string RecogTxt)
		{
			// Same XOR toggle for the PitDistolingual bit.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.PitDistolingual;
			return true;
		}

		public bool Voice_CuspMesiobuccal(Command vri, string Context, string RecogTxt)
		{
			// The cusp handlers use the same XOR toggle, here for CuspMesiobuccal.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.CuspMesiobuccal;
			return true;
		}

		public bool Voice_CuspMesiolingual(Command vri, string Context, string RecogTxt)
		{
			// XOR toggle for the CuspMesiolingual bit.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.CuspMesiolingual;
			return true;
		}

		public bool Voice_CuspDistobuccal(Command vri, string Context, string RecogTxt)
		{
			// XOR toggle for the CuspDistobuccal bit.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.CuspDistobuccal;
			return true;
		}

		public bool Voice_CuspDistoLingual(Command vri, string Context, string RecogTxt)
		{
			// XOR toggle for the CuspDistolingual bit; the command is offered only when
			// ActivateCurVocab finds that surface enabled.
			_ViewForm.surfacePaintSelectionControl.SurfacePaintFlags ^= PORep.Progress.SurfaceRestorationFlags.CuspDistolingual;
			return true;
		}


		/// <summary>
		/// Set through InjectVoiceSend; used to send vocabulary, speak text and activate the
		/// window.
		/// </summary>
		private IVoiceProvider _vp;
		/// <summary>
		/// Set through InjectSurfaceSelectForm; every handler reads or changes controls on this
		/// form.
		/// </summary>
		private SurfaceSelectForm _ViewForm;
		/// <summary> Collection of Voice commands </summary>
		private CommandList _CmdLst;

		//***************************************************************
		//*  Command enumerations (for caching)                         *
		//***************************************************************
		private int eOK;
		/// <summary>
		/// Each of these fields holds the index returned by _CmdLst.Add for one command and is
		/// assigned once in the constructor.
		/// </summary>
		private int eCancel;
		private int eUseForAll;
		private int eClear;
    private int eAdd;
    private int eCuspPit;
    private int eForOneProc;
    private int eForSeparateProc;
		private int eMesial;
		private int eIncisal;
		private int eOcclusal;
		private int eIncisalOcclusal;
		private int eDistal;
		private int eLingual;
		private int eFacial;
		private int eBuccal;
		private int eFacialBuccal;
		private int eClassFive;
		private int ePitMesial;
		private int ePitMesiobuccal;
		private int ePitMesiolingual;
		private int ePitDistal;
		private int ePitDistobuccal;
		private int ePitDistolingual;
		private int eCuspMesiobuccal;
		private int eCuspMesiolingual;
		private int eCuspDistobuccal;
		private int eCuspDistoLingual;
  }
}
