/*
 * Shows a surface-selection dialog for a procedure on one or more teeth, with a collapsible panel
 * for surface restoration customization flags. Select sets up the title, incisor surfaces, pit
 * availability and initial values, places the form near the cursor, and returns the surfaces
 * strings and flags through out and ref along with OK, UseForAll or Cancel. The form opens
 * collapsed: Load records the full size and shrinks it by the paint panel's width, and
 * ChangeDialogSize switches between the two sizes. Every checkbox or text change in the selection
 * control runs EnableCheckBoxes. That keeps the paint panel's checkboxes in step with the chosen
 * surfaces and resends voice vocabulary when a provider is initialized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.POAssist.Progress.Mouth;
using BRIVINO.Interfaces.Voice;
using Rallato.Shared.Nondb;
using Rallato.Shared.Settings.Chart;

namespace Rallato.Chart.SelectForms
{
    internal class SurfaceSelectForm : BaseSelectForm
    {
        /// <summary>
        /// Read once when the form is built and may be null; every use checks both null and
        /// VoiceIsInitialized.
        /// </summary>
        private IVoiceProvider vp = VoiceDynLoad.vp;

        public enum SurfaceSelectFormReturnValue
        {
            Cancel,
            OK,
            UseForAll,
        }

        private Container components;
        internal SurfaceSelectionControl SurfSelectionControl;
        private Infragistics.Win.Misc.UltraButton DlgCancelButton;
        private Infragistics.Win.Misc.UltraButton ApplyAllButton;
        internal Infragistics.Win.Misc.UltraButton ShowSRButton;
        /// <summary>
        /// The OK and Use For All buttons both close with DialogResult.OK, so this flag, set by
        /// their Click handlers, is the only thing that tells them apart.
        /// </summary>
        private bool m_UseForAll = false;

        private bool m_FormExpanded = false;
        /// <summary>
        /// Both sizes are captured in Load, so ChangeDialogSize must not run before the form has
        /// loaded.
        /// </summary>
        private System.Drawing.Size m_ExpandedSize, m_SmallSize;

        internal SurfacePaintSelection surfacePaintSelectionControl;
        private Infragistics.Win.Misc.UltraButton acceptButton;
        /// <summary>
        /// Created only when voice is initialized at construction; EnableCheckBoxes repeats the vp
        /// check before using it.
        /// </summary>
        private SurfaceSelectFormVoice ssfVoice;

        
        private SurfaceSelectForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it subscribes to events on buttons and
            // controls created there.
            InitializeVoice();

            // Tie events on checkboxes to update enabled nature of views
            SurfSelectionControl.CheckedChangedEvent += new EventHandler(CheckChanged);
            SurfSelectionControl.SurfacesTextChangedEvent += new System.EventHandler(this.SurfSelectionControl_SurfacesTextChangedEvent);
        }

        internal static SurfaceSelectFormReturnValue Select(string adaCode,
                                                string InitialSurfaceString,
                                                ref SurfaceRestorationFlags SurfRestCustFlags,
                                                ERallatoToothNumber[] toothNums,
                                                out string[] SurfacesStrings)
        {
            using SurfaceSelectForm dlg = new SurfaceSelectForm();
            // Only the first tooth sets the title and the incisor surface layout, so toothNums
            // needs at least one element.
            string ToothNumString = ToothFormatting.GetToothNum((int) toothNums[0], ChartAppearance.NumberSystem);
            dlg.Text = dlg.Text + "  TH:" + ToothNumString + " [" + adaCode + "]";

            if (MouthFilter.IsIncisor(toothNums[0]))
            {
                dlg.SurfSelectionControl .UseIncisorSurfaces  = true;
            }
            else
            {
                dlg.SurfSelectionControl.UseIncisorSurfaces = false;
            }

            // Pits are offered if any tooth is not an incisor. For example, [incisor, molar]
            // enables pits even though the first tooth switched on incisor surfaces.
            if (dlg.DoesAnyToothHaveOcclusialSurface(toothNums))
            {
               dlg.surfacePaintSelectionControl.PitsSelectionEnabled = true;
            }
            else
            {
               dlg.surfacePaintSelectionControl.PitsSelectionEnabled = false;
            }

            dlg.surfacePaintSelectionControl.SurfacePaintFlags = SurfRestCustFlags;

            dlg.SurfSelectionControl.SurfacesString = InitialSurfaceString;

            // Set the form to small
            dlg.surfacePaintSelectionControl.Enabled = false;
            dlg.EnableCheckBoxes();

            // The cursor is read now, before the dialog shows; StartPosition is Manual, so this
            // placement holds.
            Point cursorpos = Cursor.Position;
            dlg.RepositionForm(cursorpos);

            // The Closing handler can keep the dialog open while the surface string is invalid, so
            // reaching this point means validation passed or the user cancelled.
            if (dlg.ShowDialog() != DialogResult.Cancel)
            {
                // Get the user's edit, grab the surfaces string
                SurfacesStrings = dlg.SurfSelectionControl.SurfacesStrings;

                // Grab the surfaces flags
                SurfRestCustFlags = dlg.surfacePaintSelectionControl.SurfacePaintFlags;

                if (dlg.m_UseForAll)
                {
                    // Separate procedures never carry paint flags, so the caller gets None
                    // whichever button closed the dialog.
                    if (dlg.SurfSelectionControl.ProcedurePostingOption == ProcPostingOption.ForSeparateProcs)
                    {
                        SurfRestCustFlags = SurfaceRestorationFlags.None;
                    }
                    return SurfaceSelectFormReturnValue.UseForAll;
                }
                else
                {
                    if (dlg.SurfSelectionControl.ProcedurePostingOption == ProcPostingOption.ForSeparateProcs)
                    {
                        SurfRestCustFlags = SurfaceRestorationFlags.None;
                    }
                    return SurfaceSelectFormReturnValue.OK;
                }
            }
            else
            {
                // Cancel returns an empty array rather than null and leaves the caller's flags
                // untouched.
                SurfacesStrings = new string[0];
                return SurfaceSelectFormReturnValue.Cancel;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.DlgCancelButton = new Infragistics.Win.Misc.UltraButton();
            this.ApplyAllButton = new Infragistics.Win.Misc.UltraButton();
            this.ShowSRButton = new Infragistics.Win.Misc.UltraButton();
            this.acceptButton = new Infragistics.Win.Misc.UltraButton();
            this.surfacePaintSelectionControl = new Rallato.Controls.SurfacePaintSelection();
            this.SurfSelectionControl = new Rallato.Controls.SurfaceSelectionControl();
            this.SuspendLayout();
            // 
            // DlgCancelButton
            // 
            this.DlgCancelButton.CausesValidation = false;
            this.DlgCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DlgCancelButton.Location = new System.Drawing.Point(118, 212);
            this.DlgCancelButton.Name = "DlgCancelButton";
            this.DlgCancelButton.Size = new System.Drawing.Size(98, 23);
            this.DlgCancelButton.TabIndex = 4;
            this.DlgCancelButton.Text = "Cancel";
            // 
            // ApplyAllButton
            // 
            this.ApplyAllButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ApplyAllButton.Location = new System.Drawing.Point(12, 237);
            this.ApplyAllButton.Name = "ApplyAllButton";
            this.ApplyAllButton.Size = new System.Drawing.Size(204, 23);
            this.ApplyAllButton.TabIndex = 5;
            this.ApplyAllButton.Text = "Us&e For All";
            this.ApplyAllButton.Click += new System.EventHandler(this.ApplyAllButton_Click);
            // 
            // ShowSRButton
            // 
            this.ShowSRButton.Location = new System.Drawing.Point(118, 128);
            this.ShowSRButton.Name = "ShowSRButton";
            this.ShowSRButton.Size = new System.Drawing.Size(98, 23);
            this.ShowSRButton.TabIndex = 1;
            this.ShowSRButton.Text = "Cusps/Pi&ts>>";
            this.ShowSRButton.Click += new System.EventHandler(this.ShowSRButton_Click);
            // 
            // acceptButton
            // 
            this.acceptButton.CausesValidation = false;
            this.acceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.acceptButton.Location = new System.Drawing.Point(12, 212);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new System.Drawing.Size(98, 23);
            this.acceptButton.TabIndex = 3;
            this.acceptButton.Text = "OK";
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // surfacePaintSelectionControl
            // 
            this.surfacePaintSelectionControl.Location = new System.Drawing.Point(225, 8);
            this.surfacePaintSelectionControl.Margin = new System.Windows.Forms.Padding(8);
            this.surfacePaintSelectionControl.Name = "surfacePaintSelectionControl";
            this.surfacePaintSelectionControl.PitsSelectionEnabled = true;
            this.surfacePaintSelectionControl.Size = new System.Drawing.Size(232, 184);
            this.surfacePaintSelectionControl.SurfacePaintFlags = SurfaceRestorationFlags.None;
            this.surfacePaintSelectionControl.TabIndex = 2;
            // 
            // SurfSelectionControl
            // 
            this.SurfSelectionControl.Location = new System.Drawing.Point(8, 8);
            this.SurfSelectionControl.Name = "SurfSelectionControl";
            this.SurfSelectionControl.ProcedurePostingOption = Rallato.Controls.ProcPostingOption.ForOneProc;
            this.SurfSelectionControl.ShowProcPostingOptions = true;
            this.SurfSelectionControl.Size = new System.Drawing.Size(208, 198);
            this.SurfSelectionControl.TabIndex = 0;
            this.SurfSelectionControl.UseIncisorSurfaces = false;
            this.SurfSelectionControl.ProcPostOptionChanged += new Rallato.Controls.ProcPostOptionEventHandler(this.SurfSelectionControl_ProcPostOptionChanged);
            // 
            // SurfaceSelectForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.Text = "Select Surface";
            this.ClientSize = new System.Drawing.Size(466, 269);
            this.ControlBox = false;
            this.Controls.Add(this.surfacePaintSelectionControl);
            this.Controls.Add(this.ShowSRButton);
            this.Controls.Add(this.SurfSelectionControl);
            this.Controls.Add(this.DlgCancelButton);
            this.Controls.Add(this.ApplyAllButton);
            this.Controls.Add(this.acceptButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SurfaceSelectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SurfaceSelectForm_Closing);
            this.Load += new System.EventHandler(this.SurfaceSelectForm_Load);
            this.ResumeLayout(false);

        }

        private SurfacePaintSelection.SelectedSurfacesFlags GetSurfaces()
        {
            SurfacePaintSelection.SelectedSurfacesFlags SF = SurfacePaintSelection.SelectedSurfacesFlags.None;

            // Pick off M/O/I/D/B/L

            string sstring = SurfSelectionControl.SurfacesString;

            char[] SurfArray = sstring.ToCharArray();
            foreach (char c in SurfArray)
            {
                switch (Char.ToUpper(c))
                {
                    case 'C':
                    case 'E':
                    case 'J':
                    case 'K':
                    case 'N':
                        break;
                    case 'M':
                        SF |= SurfacePaintSelection.SelectedSurfacesFlags.Mesial;
                        break;
                    case 'I':
                    case 'O':
                        SF |= SurfacePaintSelection.SelectedSurfacesFlags.Occlusal;
                        break;
                    case 'D':
                        SF |= SurfacePaintSelection.SelectedSurfacesFlags.Distal;
                        break;
                    case 'L':
                        SF |= SurfacePaintSelection.SelectedSurfacesFlags.Lingual;
                        break;
                    case 'B':
                    case 'F':
                        SF |= SurfacePaintSelection.SelectedSurfacesFlags.Buccal;
                        break;
                }
            }

            // or apply the direct surface checkboxes
            if (SurfSelectionControl.MesialCheckEditor.Checked == true)
                SF |= SurfacePaintSelection.SelectedSurfacesFlags.Mesial;

            if (SurfSelectionControl.IncisalCheckEditor.Checked == true)
                SF |= SurfacePaintSelection.SelectedSurfacesFlags.Occlusal;

            if (SurfSelectionControl.DistalCheckEditor.Checked == true)
                SF |= SurfacePaintSelection.SelectedSurfacesFlags.Distal;

            if (SurfSelectionControl.LingualCheckEditor.Checked == true)
                SF |= SurfacePaintSelection.SelectedSurfacesFlags.Lingual;

            if (SurfSelectionControl.FacialCheckEditor.Checked == true)
                SF |= SurfacePaintSelection.SelectedSurfacesFlags.Buccal;

            return SF;
        }

        private void CheckChanged(object sender, EventArgs e)
        {
            EnableCheckBoxes();
        }

        /// <summary>
        /// Stops at the first non-incisor; an empty array gives false.
        /// </summary>
        private bool DoesAnyToothHaveOcclusialSurface(ERallatoToothNumber[] ToothNums)
        {
            foreach (ERallatoToothNumber tn in ToothNums)
            {
                if (!MouthFilter.IsIncisor(tn))
                {
                    return true;
                }
            }

            return false;
        }

        private void SurfSelectionControl_SurfacesTextChangedEvent(object sender, System.EventArgs e)
        {
            EnableCheckBoxes();
        }

        /// <summary>
        /// Runs before the form closes, so Select sees the flag once ShowDialog returns.
        /// </summary>
        internal void ApplyAllButton_Click(object sender, System.EventArgs e)
        {
            m_UseForAll = true;
        }

        /// <summary>
        /// Does nothing if the form is already in the requested state. Expanding enables the panel
        /// and refreshes its checkboxes. Collapsing disables it and resets its flags to None, so
        /// hidden choices are never returned. The state flips only after the resize.
        /// </summary>
        internal void ChangeDialogSize(bool expanded)
        {
            if (expanded == m_FormExpanded)
                return;
            
            if (!m_FormExpanded)
            {
                this.Size = m_ExpandedSize;
                this.surfacePaintSelectionControl.Enabled = true;
                EnableCheckBoxes();
            }
            else
            {
                this.Size = m_SmallSize;
                this.surfacePaintSelectionControl.Enabled = false;
                surfacePaintSelectionControl.SurfacePaintFlags = SurfaceRestorationFlags.None;
            }

            m_FormExpanded = !m_FormExpanded;
        }

        /// <summary>
        /// The button turns off after one use, so the panel stays open until a posting option other
        /// than ForOneProc collapses it and re-enables the button path.
        /// </summary>
        internal void ShowSRButton_Click(object sender, System.EventArgs e)
        {
            ChangeDialogSize(!this.m_FormExpanded);
            ShowSRButton.Enabled = false;
        }

        private void SurfaceSelectForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancel always closes; any other result is blocked while the surface string fails
            // validation.
            if (DialogResult != DialogResult.Cancel && !SurfSelectionControl.ValidateSurfaceString())
            {
                e.Cancel = true;

                return;
            }
        }

        private void SurfaceSelectForm_Load(object sender, System.EventArgs e)
        {
            m_ExpandedSize = new System.Drawing.Size(this.Size.Width, this.Size.Height);
            // The small width drops the panel plus an 8-pixel margin. For example, a form 480 wide
            // shrinks to 480 - 232 - 8 = 240.
            m_SmallSize = new System.Drawing.Size(this.Size.Width - this.surfacePaintSelectionControl.Width - 8, this.Size.Height);
            this.Size = m_SmallSize;
        }

        internal void acceptButton_Click(object sender, System.EventArgs e)
        {
            // Clears a flag that an earlier Use For All click might have left set.
            m_UseForAll = false;
        }

        private void EnableCheckBoxes()
        {
            // Recomputes the surface flags from scratch on every call, so the panel always
            // reflects the current text and checkboxes.
            surfacePaintSelectionControl.EnableCheckBoxes(GetSurfaces());
            if (vp != null && vp.VoiceIsInitialized())
            {
                ssfVoice.SendVocab(this, null);
            }
        }

        /// <summary>
        /// Painting is only offered with ForOneProc. Any other option collapses the panel, which
        /// clears its flags.
        /// </summary>
        private void SurfSelectionControl_ProcPostOptionChanged(object sender, Rallato.Controls.ProcPostingOptionChangedEventArgs e)
        {
            if (e.ProcOption == ProcPostingOption.ForOneProc)
            {
                ShowSRButton.Enabled = true;
            }
            else
            {
                this.ChangeDialogSize(false);
                ShowSRButton.Enabled = false;
            }
        }

        /// <summary>
        /// Besides activation and deactivation, it also resends vocabulary on the expand click and
        /// on posting option changes, alongside the form's own handlers for those events.
        /// </summary>
        public void InitializeVoice()
        {
            if (vp != null && vp.VoiceIsInitialized())
            {
                ssfVoice = new SurfaceSelectFormVoice();
                ssfVoice.InjectVoiceSend(vp);
                ssfVoice.InjectSurfaceSelectForm(this);
                this.Activated += new System.EventHandler(ssfVoice.SendVocab);
                this.Deactivate += new System.EventHandler(ssfVoice.UnloadVocab);
                this.ShowSRButton.Click += new System.EventHandler(ssfVoice.SendVocab);
                this.SurfSelectionControl .ProcPostOptionChanged += new Rallato.Controls.ProcPostOptionEventHandler(ssfVoice.SendVocab);
            }
        }
    }
}
