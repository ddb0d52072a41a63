/*
 * Lets the user pick and edit the bridge, crown, inlay or onlay procedures recorded on one tooth
 * of a patient. The static methods search the patient's completed, previous-treatment and
 * in-progress items (ortho included) for procedures with one of those paint types whose range
 * starts at the given tooth. With no match a message box appears, with one match the surface paint
 * editor opens directly, and with several this modal form lists them for selection. Each edit
 * accepted with OK is saved through DbUpdate with the patient.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.Strings;
using Rallato.Chart.EditForms;

using Rallato.POAssist.Progress;
using Infragistics.Win.Misc;
namespace Rallato.Chart.SelectForms {


	public class ESPProcSelect : System.Windows.Forms.Form {
		private System.Windows.Forms.ListView ProcedureListView;
		private System.Windows.Forms.ColumnHeader DateHeader;
		private System.Windows.Forms.ColumnHeader SurfaceHeader;
		private System.Windows.Forms.ColumnHeader ProcHeader;
		private System.Windows.Forms.ColumnHeader DescHeader;
		private System.Windows.Forms.ColumnHeader StatusHeader;
		private UltraButton EditBtn;
		private UltraButton CloseBtn;
		private Label label1;
		private Label ToothNumberLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Patient m_Patient;
		private ProcedureContainer[] m_Procs;

		/// <summary>
		/// The constructor is private, so this form is only created by EditSurfaceRestoration,
		/// which passes the procedures it has already filtered for the Load handler to list.
		/// </summary>
		private ESPProcSelect( Patient Patient, ProcedureContainer[] procs ) {
			InitializeComponent();

			m_Patient = Patient;
			m_Procs = procs;
		}

		/// <summary>
		/// Returns true on the first match and false for None without loading any items. It uses
		/// the same filter as EditSurfaceRestoration, so the two should be changed together.
		/// </summary>
		public static bool DoesToothHaveSurfaceRestoration( Patient patient, ERallatoToothNumber toothNum ) {
			if( toothNum == ERallatoToothNumber.None ) {
				return false;
			}

			foreach( IProgressItemContainer itm in patient.Progress.Items.LoadByFilter(Progress.EProgressFilterMask.CompleteIncOrtho |
				Progress.EProgressFilterMask.PreviousTreatmentIncOrtho|Progress.EProgressFilterMask.InProgressIncOrtho) ) {
				if( itm is ProcedureContainer ) {
					ProcedureContainer p = itm as ProcedureContainer;
					if( p.ProcedureCode.PaintId == EPaintType.Bridge ||
						p.ProcedureCode.PaintId == EPaintType.Crown ||
						p.ProcedureCode.PaintId == EPaintType.Inlay ||
						p.ProcedureCode.PaintId == EPaintType.Onlay ) {
						// Only RangeStart is compared, so a bridge whose range covers this tooth
						// but starts at another tooth does not match.
						if( p.RangeStart == toothNum ) {
							return true;
						}
					}
				}
			}

			return false;
		}

		public static void EditSurfaceRestoration( Patient patient, ERallatoToothNumber toothNum ) {
			ArrayList surfRestos = new ArrayList();
			if( toothNum == ERallatoToothNumber.None ) {
				return;
			}

			foreach( IProgressItemContainer itm in patient.Progress.Items.LoadByFilter(Progress.EProgressFilterMask.CompleteIncOrtho |
				Progress.EProgressFilterMask.PreviousTreatmentIncOrtho|Progress.EProgressFilterMask.InProgressIncOrtho) ) {
				if( itm is ProcedureContainer ) {
					ProcedureContainer p = itm as ProcedureContainer;
					if( p.ProcedureCode.PaintId == EPaintType.Bridge ||
						p.ProcedureCode.PaintId == EPaintType.Crown ||
						p.ProcedureCode.PaintId == EPaintType.Inlay ||
						p.ProcedureCode.PaintId == EPaintType.Onlay ) {
						if( p.RangeStart == toothNum ) {
							surfRestos.Add( p );
						}
					}
				}
			}

			if( surfRestos.Count == 0 ) {
				string title  = StringMgr.RallatoGetString( "PelneroDentalSystems", "Pelnero Dental Systems" );
				string msg = StringMgr.RallatoGetString( StringMgr.Module.Chart, "NoToothSurfaceProcs", "There are no surface restoration procedures for this tooth to edit." );
				MessageBox.Show( msg, title );
				return;
			}
			else if( surfRestos.Count == 1 ) {
				// surfRestos only ever receives ProcedureContainer instances, so this cast cannot
				// produce null.
				if( EditSurfPaintForm.EditSurfacePainting( surfRestos[0] as ProcedureContainer ) == DialogResult.OK ) {
					(surfRestos[0] as ProcedureContainer).DbUpdate(patient);
				}
				return;
			}
			else {
				using ESPProcSelect espSelForm = new ESPProcSelect( patient, surfRestos.ToArray( typeof( ProcedureContainer ) ) as ProcedureContainer[] );
                // The label is set before ShowDialog, so the text is already in place when the
                // form appears.
                espSelForm.ToothNumberLabel.Text = Rallato.POAssist.Progress.Mouth.MouthFilter.GetToothString( toothNum );
				espSelForm.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
																													  "05/03/2006",
																													  "MO",
																													  "D2150",
																													  "Amalgam-2 surf. prim/perm",
																													  "C"}, -1);
			this.ProcedureListView = new System.Windows.Forms.ListView();
			this.DateHeader = new System.Windows.Forms.ColumnHeader();
			this.SurfaceHeader = new System.Windows.Forms.ColumnHeader();
			this.ProcHeader = new System.Windows.Forms.ColumnHeader();
			this.DescHeader = new System.Windows.Forms.ColumnHeader();
			this.StatusHeader = new System.Windows.Forms.ColumnHeader();
			this.EditBtn = new Infragistics.Win.Misc.UltraButton();
			this.CloseBtn = new Infragistics.Win.Misc.UltraButton();
			this.label1 = new System.Windows.Forms.Label();
			this.ToothNumberLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ProcedureListView
			// 
			this.ProcedureListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.DateHeader,
																								this.SurfaceHeader,
																								this.ProcHeader,
																								this.DescHeader,
																								this.StatusHeader});
			this.ProcedureListView.FullRowSelect = true;
			this.ProcedureListView.HideSelection = false;
			this.ProcedureListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																							   listViewItem1});
			this.ProcedureListView.Location = new System.Drawing.Point(8, 32);
			this.ProcedureListView.MultiSelect = false;
			this.ProcedureListView.Name = "ProcedureListView";
			this.ProcedureListView.Size = new System.Drawing.Size(429, 104);
			this.ProcedureListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.ProcedureListView.TabIndex = 0;
			this.ProcedureListView.View = System.Windows.Forms.View.Details;
			// 
			// DateHeader
			// 
			this.DateHeader.Text = "Date";
			this.DateHeader.Width = 70;
			// 
			// SurfaceHeader
			// 
			this.SurfaceHeader.Text = "Surface";
			// 
			// ProcHeader
			// 
			this.ProcHeader.Text = "Proc";
			// 
			// DescHeader
			// 
			this.DescHeader.Text = "Description";
			this.DescHeader.Width = 190;
			// 
			// StatusHeader
			// 
			this.StatusHeader.Text = "Status";
			this.StatusHeader.Width = 45;
			// 
			// EditBtn
			// 
			this.EditBtn.Location = new System.Drawing.Point(440, 72);
			this.EditBtn.Name = "EditBtn";
			this.EditBtn.TabIndex = 1;
			this.EditBtn.Text = "&Edit";
			this.EditBtn.Click += new System.EventHandler(this.EditBtn_Click);
			// 
			// CloseBtn
			// 
			this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseBtn.Location = new System.Drawing.Point(440, 104);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.TabIndex = 1;
			this.CloseBtn.Text = "&Close";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Tooth:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ToothNumberLabel
			// 
			this.ToothNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ToothNumberLabel.Location = new System.Drawing.Point(56, 8);
			this.ToothNumberLabel.Name = "ToothNumberLabel";
			this.ToothNumberLabel.Size = new System.Drawing.Size(70, 16);
			this.ToothNumberLabel.TabIndex = 3;
			this.ToothNumberLabel.Text = "14";
			this.ToothNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ESPProcSelect
			// 
			this.AcceptButton = this.CloseBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CloseBtn;
			this.Text = "Edit Surface Restoration";
			this.ClientSize = new System.Drawing.Size(520, 144);
			this.ControlBox = false;
			this.Controls.Add(this.ToothNumberLabel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.EditBtn);
			this.Controls.Add(this.ProcedureListView);
			this.Controls.Add(this.CloseBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ESPProcSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.ESPProcSelect_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void EditBtn_Click(object sender, System.EventArgs e) {
			if( ProcedureListView.SelectedItems.Count == 1 ) {
				// Tag holds the ProcedureContainer attached in ESPProcSelect_Load. MultiSelect is
				// off, so at most one row can be selected, and the Edit click does nothing when no
				// row is selected.
				ProcedureContainer selProc = (ProcedureContainer)ProcedureListView.SelectedItems[0].Tag;
				if( selProc != null ) {
					if( EditSurfPaintForm.EditSurfacePainting(selProc) == DialogResult.OK ) {
						selProc.DbUpdate(m_Patient);
					}
				}
			}
		}

		private void ESPProcSelect_Load(object sender, System.EventArgs e) {
			// Clearing the list removes the placeholder row added by the designer before the real
			// procedures are added.
			ProcedureListView.Items.Clear();
			foreach ( ProcedureContainer proc in m_Procs ) {
				ListViewItem itm;

				itm = new ListViewItem( proc.Date.ToShortDateString() );
				itm.Tag = proc;
				itm.SubItems.Add( proc.Surface );
				itm.SubItems.Add( proc.AdaCode );
				itm.SubItems.Add( proc.Description );
				itm.SubItems.Add( proc.StatusString );

				ProcedureListView.Items.Add( itm );
			}
			// The form is only shown for two or more matches, so the list is never empty here.
			// Because Sorting is ascending, Items[0] is the row whose date text sorts first, which
			// is not necessarily m_Procs[0].
			ProcedureListView.Items[0].Selected = true;
		}
	}
}
