/*
 * Builds the speech vocabulary for the patient chart window and handles each recognised command. A
 * fixed set of global, tooth-selection, zoom and charting-state commands is built once in the
 * constructor. SetCurVocab then assembles the list for the moment from the patient state and the
 * pane held in CurControl, adding commands supplied by that pane under fresh return codes.
 * SendVocab and UnloadVocab pass that list to the voice provider, and the dock pane events and the
 * patient-change handler call them whenever the context shifts. Recognised commands reach the
 * public Voice_ methods by their name strings, while pane commands go through
 * Voice_GenericPanelCallBack or CallSubVocab, which call the pane's own handler by reflection.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using BRIVINO.Interfaces.Voice;

using Rallato.Common;
using Rallato.Shared;
using Rallato.Shared.Forms;
using Rallato.Controls;
using Rallato.Controls.Notation;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.Tx;
using Rallato.Controls.TxPresenter;
using Rallato.Controls.ProcButtons;
using Rallato.Controls.ProcCodeList;

using Img.Control;

using Rallato.Strings;

using Rallato.POAssist;
using Rallato.POAssist.CNSupport;

namespace Rallato.Chart
{
    /// <summary>
    /// Receives queue results from the voice provider through ReceiveCommand and owns every
    /// per-context command list; InjectChartForm ties an instance to one chart form and one
    /// provider.
    /// </summary>
    public class ChartVoice : IReceiveFromVoice
    {
        /// <summary>
        /// First return code, before retCodeOffset, given to commands taken from the image pane, so
        /// with the offset they are numbered from 1100 upward.
        /// </summary>
        public const long panelBaseRetCode = 1000;
        /// <summary>
        /// First return code, before retCodeOffset, given to commands supplied at run time by
        /// progress notes, the procedure helper and clinical-note templates, so they are numbered
        /// from 2100 upward.
        /// </summary>
        public const long dynamicVocabRetCode = 2000;

        /// <summary>
        /// Maps letter teeth to chart positions as index plus one: A sits at index 3 and becomes 4,
        /// J becomes 13, K becomes 20 and T becomes 29. Dashes fill the positions that have no
        /// letter. A character not in the string, such as a digit, gives IndexOf -1 and so 0.
        /// </summary>
        const string Alphabet = "---ABCDEFGHIJ------KLMNOPQRST---";

        /// <summary>
        /// Added to every VoiceRC value before it becomes a return code, so Exit Chart is sent as
        /// 100 and View Full Mouth as 1200.
        /// </summary>
        const long retCodeOffset = 100;

        /// <summary>
        /// Values repeat across groups: tooth selection, clinical-notes commands and charting
        /// states all start at 1000. Each built list holds at most one of these groups next to the
        /// globals, so codes stay distinct within any list that is sent.
        /// </summary>
        private enum VoiceRC : long
        {
            ExitChart = 0,
            SelectPatient,
            ClearPatient,
            MoreInfo,
            SelectProvider,
            PrintPatientChart,

            /// <summary>
            /// With the offset these pane-switching commands become 200 to 206, apart from the
            /// window-level ones at 100 to 105.
            /// </summary>
            ViewMainChart = 100,
            ViewPerio,
            ViewClinicalNotes,
            ViewProgressNotes,
            ViewImage,
            ViewProcButtons,
            ViewProcCodes,

            Select_1_32 = 1000,
            Select_A_T = 1001,
            SelectRange_1_32 = 1002,
            SelectRange_A_T = 1003,
            UnselectAllTeeth = 1004,

            ViewFullMouth = 1100,
            ViewUpperLeftQuadrant = 1101,
            ViewLowerLeftQuadrant = 1102,
            ViewUpperRightQuadrant = 1103,
            ViewLowerRightQuadrant = 1104,

            ViewUpperArch = 1105,
            ViewLowerArch = 1106,
            ViewLeftSideOfMouth = 1107,
            ViewRightSideOfMouth = 1108,

            /// <summary>
            /// Only a starting point: clinical-notes sub-commands are numbered upward from here,
            /// one per entry.
            /// </summary>
            ClinicalNotesControlGeneric = 1000, //from 1000 to 1100

            /// <summary>
            /// Used only in the procedure buttons and procedure codes lists, so these codes never
            /// sit beside the tooth-selection codes of the same value.
            /// </summary>
            ChartingAutoState = 1000,
            ChartingExistingOther = 1001,
            ChartingExisting = 1002,
            ChartingTreatmentPlan = 1003,
            ChartingCompleted = 1004,
        }

        /// <summary>
        /// Builds the fixed lists once. The callback strings name public methods of this class and
        /// must be changed together with them if a method is renamed. The positions returned by Add
        /// for View Image and for the two letter-selection commands are kept so their visibility
        /// can be switched later.
        /// </summary>
        public ChartVoice()
        {
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ExitChart + retCodeOffset, "Exit Chart"), "Voice_ExitChart"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.SelectPatient + retCodeOffset, "Select Patient"), "Voice_SelectPatient"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ClearPatient + retCodeOffset, "Clear Patient"), "Voice_ClearPatient"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.MoreInfo + retCodeOffset, "More Info"), "Voice_MoreInfo"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.SelectProvider + retCodeOffset, "Select Provider"), "Voice_SelectProvider"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.PrintPatientChart + retCodeOffset, "Print Patient Chart"), "Voice_PrintPatientChart"));

            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewMainChart + retCodeOffset, "View Main Chart", "View Main Chart"), "Voice_ViewMainChart"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewPerio + retCodeOffset, "View Perio", "View Perio"), "Voice_ViewPerio"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewClinicalNotes + retCodeOffset, "View Clinical Notes", "View Clinical Notes"), "Voice_ViewClinicalNotes"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewProgressNotes + retCodeOffset, "View Progress Notes", "View Progress Notes"), "Voice_ViewProgressNotes"));
            eViewImage = _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewImage + retCodeOffset, "View Image", "View Image"), "Voice_ViewImage"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewProcButtons + retCodeOffset, "View Procedure Buttons", "View Procedure Buttons"), "Voice_ViewProcButtons"));
            _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewProcCodes + retCodeOffset, "View Procedure Codes", "View Procedure Codes"), "Voice_ViewProcCodes"));

            // The teeth view starts with every global except View Main Chart, because that command
            // leads to the view already shown.
            foreach (Command c in _GlobalCmdLst)
            {
                if (c.TItm.RetCode != (long)VoiceRC.ViewMainChart + retCodeOffset)
                {
                    _MainCmdLst.Add(c);
                }
            }

            // The angle-bracket parts stand for a spoken number or letter; the handlers read the
            // actual word out of the recognised text.
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.Select_1_32 + retCodeOffset, "Select <1-32>", "SELECT <1-32>"), "Voice_SelectMultiTooth"));
            eSelect_A_T = _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.Select_A_T + retCodeOffset, "Select <A-T>", "select <A-T>"), "Voice_SelectMultiTooth"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.SelectRange_1_32 + retCodeOffset, "Select Teeth <1-32> Through <1-32>", "SELECT TEETH <1-32> THROUGH <1-32>"), "Voice_SelectMultiTheeth"));
            eSelectRange_A_T = _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.SelectRange_A_T + retCodeOffset, "Select Teeth <A-T> Through <A-T>", "select teeth <A-T> through <A-T>"), "Voice_SelectMultiTheeth"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.UnselectAllTeeth + retCodeOffset, "Unselect All Teeth"), "Voice_UnselectAllTeeth"));

            // Four-part form of code, parent, display and recognition text; the shared parent text
            // groups all zoom commands under one entry.
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewFullMouth + retCodeOffset, "View Mouth...", "View Full Mouth", "View Full Mouth"), "Voice_ViewFullMouth"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewUpperLeftQuadrant + retCodeOffset, "View Mouth...", "View Upper Left Quadrant", "View Upper Left Quadrant"), "Voice_ViewUpperLeftQuadrant"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewLowerLeftQuadrant + retCodeOffset, "View Mouth...", "View Lower Left Quadrant", "View Lower Left Quadrant"), "Voice_ViewLowerLeftQuadrant"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewUpperRightQuadrant + retCodeOffset, "View Mouth...", "View Upper Right Quadrant", "View Upper Right Quadrant"), "Voice_ViewUpperRightQuadrant"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewLowerRightQuadrant + retCodeOffset, "View Mouth...", "View Lower Right Quadrant", "View Lower Right Quadrant"), "Voice_ViewLowerRightQuadrant"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewUpperArch + retCodeOffset, "View Mouth...", "View Upper Arch", "View Upper Arch"), "Voice_ViewUpperArch"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewLowerArch + retCodeOffset, "View Mouth...", "View Lower Arch", "View Lower Arch"), "Voice_ViewLowerArch"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewLeftSideOfMouth + retCodeOffset, "View Mouth...", "View Left Side of Mouth", "View Left Side of Mouth"), "Voice_ViewLeftSideOfMouth"));
            _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewRightSideOfMouth + retCodeOffset, "View Mouth...", "View Right Side of Mouth", "View Right Side of Mouth"), "Voice_ViewRightSideOfMouth"));

            // Charting-state commands are kept in their own list and only added when the procedure
            // buttons or procedure codes pane is active.
            _ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingAutoState + retCodeOffset, "Auto-State"), "Voice_ChartingAutoState"));
            _ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingExistingOther + retCodeOffset, "Existing Other"), "Voice_ChartingExistingOther"));
            _ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingExisting + retCodeOffset, "Existing"), "Voice_ChartingExisting"));
            _ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingTreatmentPlan + retCodeOffset, "Treatment Plan"), "Voice_ChartingTreatmentPlan"));
            _ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingCompleted + retCodeOffset, "Completed"), "Voice_ChartingCompleted"));
        }

        /// <summary>
        /// Master list from which SetCurVocab filters every context. The pane lists below are
        /// cleared and refilled on each build, so their contents only reflect the latest call.
        /// </summary>
        CommandList _GlobalCmdLst = new CommandList();
        CommandList _NoPatientCmdLst = new CommandList();
        CommandList _MainCmdLst = new CommandList();
        internal CommandList _ProgressNotesCmdLst = new CommandList();
        CommandList _ClinicalNotesCmdLst = new CommandList();
        CommandList _ImageCmdLst = new CommandList();
        CommandList _ChartingTbarCmdLst = new CommandList();
        CommandList _ProcButtonsCmdLst = new CommandList();
        CommandList _ProcCodesCmdLst = new CommandList();

        /// <summary>
        /// Must be called before any vocabulary is sent or any command runs, since every other
        /// method reads the form and provider kept here. The procedure helper is created here
        /// because it needs both the form's procedure buttons and the provider.
        /// </summary>
        public void InjectChartForm(ChartForm form, IVoiceProvider vp)
        {
            _ViewForm = form;
            _voiceSender = vp;
            m_ProcPost = new PostProcedureVoice(form.ProcButtons, vp);
        }

        /// <summary>
        /// Picks the list and context name for the current state. The order of tests matters: a
        /// missing or invalid patient wins over any pane unless patient selection is under way;
        /// after that the type of CurControl decides, an unmatched pane gets the full global list,
        /// and a null CurControl means the tooth chart. Each pane branch rebuilds its list from
        /// scratch.
        /// </summary>
        private void SetCurVocab(out CommandList outCmdLst, out string outName)
        {
            // Refreshed on every build so View Image is offered only while the form can do
            // imaging.
            _GlobalCmdLst[eViewImage].Show = _ViewForm.CanDoImaging;

            if (_ViewForm.m_selectedPatient == null || !_ViewForm.m_selectedPatient.IsValid)
            {
                // During patient selection the no-patient list is skipped and the pane tests below
                // run instead.
                if (!_ViewForm.DoingPatientSelect)
                {
                    outCmdLst = _NoPatientCmdLst;
                    outName = "No Patient Selected";

                    outCmdLst.Clear();
                    foreach (Command c in _GlobalCmdLst)
                    {
                        // Drops the commands that need a chosen patient, leaving Exit Chart,
                        // Select Patient and the view commands other than View Perio.
                        if (c.TItm.RetCode != (long)VoiceRC.ClearPatient + retCodeOffset &&
                            c.TItm.RetCode != (long)VoiceRC.MoreInfo + retCodeOffset &&
                            c.TItm.RetCode != (long)VoiceRC.SelectProvider + retCodeOffset &&
                            c.TItm.RetCode != (long)VoiceRC.ViewPerio + retCodeOffset &&
                            c.TItm.RetCode != (long)VoiceRC.PrintPatientChart + retCodeOffset
                            )
                        {
                            outCmdLst.Add(c);
                        }
                    }
                    return;
                }
            }

            if (CurControl is ProgressNotes)
            {
                outCmdLst = _ProgressNotesCmdLst;
                outName = "Progress Notes";

                outCmdLst.Clear();
                foreach (Command c in _GlobalCmdLst)    //Add the global stuff, except for progress notes, ...to the new vocab
                {
                    if (
                        c.TItm.RetCode != (long)VoiceRC.ViewProgressNotes + retCodeOffset
                        )
                    {
                        _ProgressNotesCmdLst.Add(c);
                    }
                }

                // Pane commands are renumbered from 2100 and all routed to
                // Voice_GenericPanelCallBack; each CBObj keeps the pane's voice object, its own
                // callback name and its own user object so the call can be handed back intact.
                CommandList subCL = _ViewForm.ProgressNotes.pnVoice.GetSubVocab();
                long idx = dynamicVocabRetCode + retCodeOffset;
                foreach (Command c in subCL)
                {
                    outCmdLst.Add(new Command(new VocabItem(idx++, c.TItm.ParentText, c.TItm.DisplayText, c.TItm.ArrRecogText),
                        c.Show, "Voice_GenericPanelCallBack", c.TtsText, new CBObj(_ViewForm.ProgressNotes.pnVoice, c.CallBackFunc, c.UserDefObj)));
                }
            }
            else if (CurControl is ClinicalNotesControl || CurControl is DelayedClinicalNotesControl)
            {
                outCmdLst = _ClinicalNotesCmdLst;
                outName = "Clinical Notes";

                outCmdLst.Clear();
                foreach (Command c in _GlobalCmdLst)    //Add the global stuff, except for clinical notes, ...to the new vocab
                {
                    if (
                        c.TItm.RetCode != (long)VoiceRC.ViewClinicalNotes + retCodeOffset
                        )
                    {
                        outCmdLst.Add(c);
                    }
                }

                // The clinical-notes voice object is activated before its sub-vocabulary is read.
                _ViewForm.clinicalNotesControl1.cncVoice.ActivateCurVocab();
                CommandList subCL = _ViewForm.clinicalNotesControl1.cncVoice.GetSubVocab();

                //this will build the CC stuff
                long idx = (long)VoiceRC.ClinicalNotesControlGeneric + retCodeOffset;
                foreach (Command c in subCL)
                {
                    outCmdLst.Add(new Command(new VocabItem(idx++, c.TItm.ParentText, c.TItm.DisplayText, c.TItm.ArrRecogText),
                        c.Show, "Voice_ClinicalNotesControlGeneric", c.TtsText, c.CallBackFunc));
                }

                //this will build the ST stuff
                idx = dynamicVocabRetCode + retCodeOffset;
                foreach (CNTemplate cst in RallatoSysCache.ClinicalNoteTemplates.Templates)
                {
                    // A template with an empty voice command gets no entry; each one added carries
                    // the template itself for the handler to read.
                    if (cst.VoiceCommand != "")
                    {
                        outCmdLst.Add(new Command(new VocabItem(idx++, cst.VoiceCommand),
                              "Voice_ClinicalNotesTemplateGenericScreens", cst));
                    }
                }

            }
            else if (CurControl is ImagePane || CurControl is DelayImagePane)
            {
                outCmdLst = _ImageCmdLst;
                outName = "Image";

                outCmdLst.Clear();
                foreach (Command c in _GlobalCmdLst)    //Add the global stuff, except for image, ...to the new vocab
                {
                    if (
                        c.TItm.RetCode != (long)VoiceRC.ViewImage + retCodeOffset
                        )
                    {
                        outCmdLst.Add(c);
                    }
                }

                CommandList subCL = _ViewForm.ImagePane.ipVoice.GetSubVocab();
                // Image-pane commands use the same CBObj routing as progress notes but are
                // numbered from 1100.
                long idx = panelBaseRetCode + retCodeOffset;
                foreach (Command c in subCL)
                {
                    outCmdLst.Add(new Command(new VocabItem(idx++, c.TItm.ParentText, c.TItm.DisplayText, c.TItm.ArrRecogText),
                        c.Show, "Voice_GenericPanelCallBack", c.TtsText, new CBObj(_ViewForm.ImagePane.ipVoice, c.CallBackFunc, c.UserDefObj)));
                }
            }
            else if (CurControl is ProcButtons)
            {
                outCmdLst = _ProcButtonsCmdLst;
                outName = "Procedure Buttons";

                outCmdLst.Clear();
                foreach (Command c in _GlobalCmdLst)    //Add the global stuff, except for procedure buttons, ...to the new vocab
                {
                    if (
                        c.TItm.RetCode != (long)VoiceRC.ViewProcButtons + retCodeOffset
                        )
                    {
                        outCmdLst.Add(c);
                    }
                }
                // The five charting-state commands, 1100 to 1104, follow the globals.
                foreach (Command c in _ChartingTbarCmdLst)
                {
                    outCmdLst.Add(c);
                }

                // Commands from the procedure helper come last, numbered from 2100 and routed
                // through CBObj like the other panes.
                CommandList subCL = m_ProcPost.GetSubVocab();
                long idx = dynamicVocabRetCode + retCodeOffset;
                foreach (Command c in subCL)
                {
                    outCmdLst.Add(new Command(new VocabItem(idx++, c.TItm.ParentText, c.TItm.DisplayText, c.TItm.ArrRecogText),
                        c.Show, "Voice_GenericPanelCallBack", c.TtsText, new CBObj(m_ProcPost, c.CallBackFunc, c.UserDefObj)));
                }

            }
            else if (CurControl is ProcCodeList)
            {
                outCmdLst = _ProcCodesCmdLst;
                outName = "Procedure Codes";

                outCmdLst.Clear();
                foreach (Command c in _GlobalCmdLst)    //Add the global stuff, except for procedure codes, ...to the new vocab
                {
                    if (
                        c.TItm.RetCode != (long)VoiceRC.ViewProcCodes + retCodeOffset
                        )
                    {
                        outCmdLst.Add(c);
                    }
                }
                foreach (Command c in _ChartingTbarCmdLst)
                {
                    outCmdLst.Add(c);
                }

            }
            else if (CurControl != null)
            {
                // Any other pane gets the global list itself, unfiltered, so View Main Chart is
                // offered there.
                outCmdLst = _GlobalCmdLst;
                outName = "Chart";
            }
            else
            {
                // No active pane means the tooth chart. The letter-selection commands are shown
                // only when the patient's dentition has primary teeth, so A to T can be heard only
                // then.
                outName = "Teeth";
                outCmdLst = _MainCmdLst;
                bool primaryTeeth = _ViewForm.m_selectedPatient.Progress.Dentition.HasPrimaryTeeth();
                _MainCmdLst[eSelect_A_T].Show = primaryTeeth;
                _MainCmdLst[eSelectRange_A_T].Show = primaryTeeth;
            }
        }

        /// <summary>
        /// Rebuilds and resends the vocabulary whenever patient information changes, so the
        /// commands that need a patient appear or disappear.
        /// </summary>
        internal void OnPatientInfoChanged(object sender, Rallato.POAssist.POAEventArgs e)
        {
            SendVocab(sender, null);
        }

        /// <summary>
        /// The context name is passed twice, once as is and once without spaces, so Progress Notes
        /// also goes as ProgressNotes.
        /// </summary>
        public void SendVocab(object sender, EventArgs e)
        {
            string s; CommandList cl;

            SetCurVocab(out cl, out s);
            _voiceSender.Voice.SendCommand(s, this, s.Replace(" ", ""), VoiceQueueCmd.Send, cl);
        }
        /// <summary>
        /// Builds the list just as SendVocab does and asks the provider to unload it, so the unload
        /// names the context currently in force.
        /// </summary>
        public void UnloadVocab(object sender, EventArgs e)
        {
            string s; CommandList cl;

            SetCurVocab(out cl, out s);
            _voiceSender.Voice.SendCommand(s, this, s.Replace(" ", ""), VoiceQueueCmd.Unload, cl);
        }


        /// <summary>
        /// If the pane losing activation still holds the form's active control, the vocabulary is
        /// only unloaded. Otherwise CurControl is cleared and the tooth-chart list, or the
        /// no-patient list, is sent in its place.
        /// </summary>
        public void DockManager_PaneDeactivate(object sender, Infragistics.Win.UltraWinDock.ControlPaneEventArgs e)
        {
            if (_ViewForm.ActiveControl == e.Pane.Control)
            {
                UnloadVocab(null, null);
            }
            else
            {
                CurControl = null;
                SendVocab(null, null);
            }
        }

        public void DockManager_PaneActivate(object sender, Infragistics.Win.UltraWinDock.ControlPaneEventArgs e)
        {
            // CurControl is set before sending because SetCurVocab chooses the list from it.
            CurControl = e.Pane.Control;
            SendVocab(null, null);
        }

        /// <summary>
        /// Handles queue results rather than spoken commands: when the provider recalls the
        /// vocabulary it is sent again, and when it reports an unload, the provider activates the
        /// chart window by its handle. Any other code is ignored.
        /// </summary>
        public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
        {
            switch (RetCode)
            {
                case VoiceQueueResult.Recalled:
                    SendVocab(this, null);
                    break;
                case VoiceQueueResult.Unloaded:
                    _voiceSender.ActivateWindow(_ViewForm.Handle);
                    break;
                default:
                    break;
            }
        }

        #region CallBacks
        /// <summary>
        /// Speaks the command back and asks for confirmation; the chart closes only on Yes.
        /// </summary>
        public bool Voice_ExitChart(Command vri, string Context, string RecogTxt)
        {
            _voiceSender.Voice.Speak(RecogTxt);
            DialogResult dr = RallatoMessageBox.Show("Are you sure you want to close the Pelnero Chart Module?", "Pelnero Dental Systems", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
                _ViewForm.Close(true); //Doesn't matter, no-one holds the voice connection apart from us, here
            return false;
        }

        /// <summary>
        /// Speaks a fixed phrase rather than the recognised text before opening patient selection.
        /// </summary>
        public bool Voice_SelectPatient(Command vri, string Context, string RecogTxt)
        {
            _voiceSender.Voice.Speak("Select Patient");
            _ViewForm.DoToolbarButton("SelectPatMenuItem", ChartForm.CalledContext.Voice);
            return false;
        }

        /// <summary>
        /// Speaks only after the toolbar action has run.
        /// </summary>
        public bool Voice_ClearPatient(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ClearPatMenuItem", ChartForm.CalledContext.Voice);
            _voiceSender.Voice.Speak("Patient has been cleared");
            return false;
        }

        public bool Voice_MoreInfo(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("SwitchToMoreInformation", ChartForm.CalledContext.Voice);
            return false;
        }

        public bool Voice_SelectProvider(Command vri, string Context, string RecogTxt)
        {
            _voiceSender.Voice.Speak(RecogTxt);
            _ViewForm.DoToolbarButton("ChangeProvMenuItem", ChartForm.CalledContext.Voice);
            return false;
        }

        public bool Voice_PrintPatientChart(Command vri, string Context, string RecogTxt)
        {
            _voiceSender.Voice.Speak(RecogTxt);
            _ViewForm.DoToolbarButton("PrintProgNotesWithChartMenuItem", ChartForm.CalledContext.Voice);
            return false;
        }

        /// <summary>
        /// Toggles one tooth. The word after Select is read as a letter through Alphabet, and only
        /// when that gives 0 is it parsed as a number: Select A gives 4, while Select 12 finds no
        /// '1' in Alphabet, gets 0 and is then parsed as 12. A word that is neither makes
        /// Convert.ToInt16 throw.
        /// </summary>
        public bool Voice_SelectMultiTooth(Command vri, string Context, string RecogTxt)
        {
            //The last word must either be an number from 1 to 32 or an letter from A to T
            string toothID = RecogTxt.Substring("Select ".Length);
            short tNum = (short)(Alphabet.IndexOf(toothID[0]) + 1);

            if (tNum == 0)
            {
                tNum = Convert.ToInt16(RecogTxt.Substring("Select ".Length));
            }

            // Works on a copy of the current selection and writes the whole array back at the end.
            ArrayList teethToSend = new ArrayList(_ViewForm.m_teeth2dControl.SelectedToothPositions);

            bool selected = false;
            string txt = "Tooth " + toothID + " ";

            // A tooth already selected is removed. The loop breaks at once because an ArrayList
            // cannot be enumerated further after a removal.
            foreach (short n in teethToSend)
            {
                if (n == tNum)
                {
                    teethToSend.Remove(n);
                    txt += "Unselected";
                    selected = true;
                    break;
                }
            }
            if (!selected)
            {
                // When bSingleTooth is set, the new tooth replaces the selection instead of
                // joining it. The reply is spoken as, for example, Tooth 12 Selected or Tooth 12
                // Unselected.
                if (bSingleTooth)
                {
                    teethToSend.Clear();
                }
                teethToSend.Add(tNum);
                txt += "Selected";
            }

            _ViewForm.m_teeth2dControl.SelectedToothPositions = (short[])teethToSend.ToArray(typeof(short));
            _voiceSender.Voice.Speak(txt);
            return false;
        }
        /// <summary>
        /// Adds a span of teeth. Words 2 and 4 of the recognised text are the two ends, each read
        /// as a letter first and as a number otherwise.
        /// </summary>
        public bool Voice_SelectMultiTheeth(Command vri, string Context, string RecogTxt)
        {
            //Select Teeth <1-32> Through <1-32>
            string[] splitThem = RecogTxt.Split(' ');
            // Fewer than five words cannot hold both ends, so the command is rejected with an
            // exception.
            if (splitThem.Length < 5)
                throw new Exception("Invalid length for 'Select Teeth <1-32> Through <1-32>'");

            short tNumFrom = (short)(Alphabet.IndexOf(splitThem[2][0]) + 1);
            // Whether the span is lettered is taken from the first end only.
            bool utA = true;
            if (tNumFrom == 0)
            {
                utA = false;
                tNumFrom = Convert.ToInt16(splitThem[2]);
            }
            short tNumTo = (short)(Alphabet.IndexOf(splitThem[4][0]) + 1);
            if (tNumTo == 0)
            {
                tNumTo = Convert.ToInt16(splitThem[4]);
            }

            // Ends spoken in reverse are swapped, so 7 through 3 adds 3 to 7.
            if (tNumFrom > tNumTo)
            {
                short tTemp = tNumFrom;
                tNumFrom = tNumTo;
                tNumTo = tTemp;
            }

            ArrayList teethToSend = new ArrayList(_ViewForm.m_teeth2dControl.SelectedToothPositions);
            // Every position in the span is added; unlike the single-tooth command, none is
            // toggled off.
            for (short t = tNumFrom; t <= tNumTo; t++)
            {
                // For letters, positions that are dashes in Alphabet are skipped: J through K runs
                // from 13 to 20, and only 13 and 20 are added, not the six positions between them.
                if (utA && Alphabet[t - 1] == '-') continue;
                teethToSend.Add(t);
            }

            _ViewForm.m_teeth2dControl.SelectedToothPositions = (short[])teethToSend.ToArray(typeof(short));
            _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        /// <summary>
        /// Clears the selection by writing an empty array.
        /// </summary>
        public bool Voice_UnselectAllTeeth(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.m_teeth2dControl.SelectedToothPositions = new short[0];
            return true;
        }

        public bool Voice_ViewMainChart(Command vri, string Context, string RecogTxt)
        {
            // Gives focus to the tooth chart control.
            _ViewForm.ActiveControl = _ViewForm.m_teeth2dControl as UserControl;
            return true;
        }
        public bool Voice_ViewPerio(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("PerioMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewClinicalNotes(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ViewClinNotesWindowMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewProgressNotes(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ViewProgNotesWindowMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewImage(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ViewImageWindowMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewProcButtons(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ViewProcBtnsWindowMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewProcCodes(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ViewProcCodesWindowMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }

        /// <summary>
        /// Each zoom command presses one toolbar item of the form and speaks nothing.
        /// </summary>
        public bool Voice_ViewFullMouth(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ZoomAllMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewUpperLeftQuadrant(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ULQuadZoomMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewLowerLeftQuadrant(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("LLQuadZoomMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewUpperRightQuadrant(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("URQuadZoomMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewLowerRightQuadrant(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("LRQuadZoomMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewUpperArch(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("UpperArchZoomMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewLowerArch(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("LowerArchZoomMenuItem", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewLeftSideOfMouth(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ViewGraphicChartLeftZoom", ChartForm.CalledContext.Voice);
            return true;
        }
        public bool Voice_ViewRightSideOfMouth(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.DoToolbarButton("ViewGraphicChartRightZoom", ChartForm.CalledContext.Voice);
            return true;
        }

        /// <summary>
        /// The toolbar call's result chooses the reply: 0 gives Auto-State Off, any other value
        /// Auto-State On.
        /// </summary>
        public bool Voice_ChartingAutoState(Command vri, string Context, string RecogTxt)
        {
            int rv = _ViewForm.DoToolbarButton("AutoStateButton", ChartForm.CalledContext.Voice);
            string txt = " On";
            if (rv == 0)
                txt = " Off";
            _voiceSender.Voice.Speak(RecogTxt + txt);
            return false;
        }
        /// <summary>
        /// This and the other charting-state commands speak the recognised text before pressing
        /// their toolbar button.
        /// </summary>
        public bool Voice_ChartingExistingOther(Command vri, string Context, string RecogTxt)
        {
            _voiceSender.Voice.Speak(RecogTxt);
            _ViewForm.DoToolbarButton("ExistingOtherStateButton", ChartForm.CalledContext.Voice);
            return false;
        }
        public bool Voice_ChartingExisting(Command vri, string Context, string RecogTxt)
        {
            _voiceSender.Voice.Speak(RecogTxt);
            _ViewForm.DoToolbarButton("ExistingStateButton", ChartForm.CalledContext.Voice);
            return false;
        }
        public bool Voice_ChartingTreatmentPlan(Command vri, string Context, string RecogTxt)
        {
            _voiceSender.Voice.Speak(RecogTxt);
            _ViewForm.DoToolbarButton("TreatmentPlanStateButton", ChartForm.CalledContext.Voice);
            return false;
        }
        public bool Voice_ChartingCompleted(Command vri, string Context, string RecogTxt)
        {
            _voiceSender.Voice.Speak(RecogTxt);
            _ViewForm.DoToolbarButton("CompletedStateButton", ChartForm.CalledContext.Voice);
            return false;
        }

        /// <summary>
        /// Carries what a pane command needs to be routed back: the object whose method runs, that
        /// method's name, and the user object the pane gave the command.
        /// </summary>
        private class CBObj
        {
            public object cbLocation;
            public string cbFunction;
            public object cbBaseObj;

            public CBObj(object theLocation, string theFunction, object theBaseObj)
            {
                cbLocation = theLocation;
                cbFunction = theFunction;
                cbBaseObj = theBaseObj;
            }

        }

        /// <summary>
        /// Runs the method named by the command's user-object string on TargetToCall. Only public
        /// instance methods declared by the target's own type are searched. The command, context
        /// and text are passed, and the method's bool is returned. Without a string user object
        /// nothing runs and false is returned.
        /// </summary>
        bool CallSubVocab(object TargetToCall, Command vri, string Context, string RecogTxt)
        {
            if (vri.UserDefObj != null && vri.UserDefObj is string)
            {
                try
                {
                    Type cbType = TargetToCall.GetType();
                    return (bool)cbType.InvokeMember((string)vri.UserDefObj, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                                null, TargetToCall, new object[] { vri, Context, RecogTxt });
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return false;
        }

        //for CC generic stuff
        public bool Voice_ClinicalNotesControlGeneric(Command vri, string Context, string RecogTxt)
        {
            // Clinical-notes commands carry their callback name as the user object, so the
            // clinical-notes voice object is the target.
            return CallSubVocab(_ViewForm.clinicalNotesControl1.cncVoice, vri, Context, RecogTxt);
        }

        /// <summary>
        /// Appends the template carried by the command to the clinical notes, found by its
        /// description. Success speaks the display text followed by ', Done'; failure speaks 'Error
        /// finding, ' followed by the recognised text.
        /// </summary>
        public bool Voice_ClinicalNotesTemplateGenericScreens(Command vri, string Context, string RecogTxt)
        {
            CNTemplate ct = null;
            if (vri.UserDefObj is CNTemplate)
                ct = vri.UserDefObj as CNTemplate;
            bool b = _ViewForm.clinicalNotesControl1.AppendendTemplateByDiscription(ct.Description, CalledContext.Voice);
            string txt = vri.TItm.DisplayText + ", Done";
            if (!b)
                txt = "Error finding, " + RecogTxt;
            _voiceSender.Voice.Speak(txt);
            return false;
        }

        /// <summary>
        /// Unpacks the CBObj and calls the pane's method by name. A new Command is built with the
        /// same vocab item but with the pane's callback name and original user object, so the pane
        /// receives the command as it made it, not the routing wrapper. Any other user object gives
        /// false.
        /// </summary>
        public bool Voice_GenericPanelCallBack(Command vri, string Context, string RecogTxt)
        {
            if (vri.UserDefObj is CBObj)
            {
                CBObj o = vri.UserDefObj as CBObj;
                try
                {
                    Type cbType = o.cbLocation.GetType();
                    Command nvri = new Command(vri.TItm, vri.Show, o.cbFunction, vri.TtsText, o.cbBaseObj);

                    return (bool)cbType.InvokeMember(o.cbFunction, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                                                    null, o.cbLocation, new object[] { nvri, Context, RecogTxt });
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Control of the active dock pane; null means no pane is active and the tooth chart list
        /// applies.
        /// </summary>
        System.Windows.Forms.Control CurControl;
        /// <summary>
        /// Positions returned by CommandList.Add in the constructor, used to switch the visibility
        /// of those commands.
        /// </summary>
        int eViewImage;
        int eSelect_A_T;
        int eSelectRange_A_T;
        PostProcedureVoice m_ProcPost;

        ChartForm _ViewForm;
        IVoiceProvider _voiceSender;

        /// <summary>
        /// False here, so a single-tooth command adds to the selection rather than replacing it.
        /// </summary>
        bool bSingleTooth = false;
    }



}
