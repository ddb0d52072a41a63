using System;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// The treatment cases (presenter) pane: the selected patient's cases with their procedures
	/// under them, read again when the patient's items are loaded or change.
	/// </summary>
	public class TxExplorerBar : UserControl
	{
		private TreeView m_casesTree = new TreeView();
		private Patient m_selectedPatient;

		public TxExplorerBar()
		{
			m_casesTree.Name = "CasesTree";
			m_casesTree.Dock = DockStyle.Fill;
			m_casesTree.HideSelection = false;
			Controls.Add(m_casesTree);
		}

		/// <summary>
		/// The module the pane shows in.
		/// </summary>
		public EPelneroModule ParentModule { get; set; }

		/// <summary>
		/// The case of the selected node (a procedure's node gives its case); null when none is
		/// selected.
		/// </summary>
		public TxCase CurrentCase
		{
			get { return m_casesTree.SelectedNode != null ? (TxCase)m_casesTree.SelectedNode.Tag : null; }
		}

		/// <summary>
		/// The patient whose cases are shown; null shows none.
		/// </summary>
		public Patient SelectedPatient
		{
			get { return m_selectedPatient; }
			set
			{
				if (m_selectedPatient != null)
				{
					m_selectedPatient.Progress.Items.ItemsChangedEvent -= Items_Changed;
				}
				m_selectedPatient = value;
				if (value != null)
				{
					value.Progress.Items.ItemsChangedEvent += Items_Changed;
				}
				FillCases();
			}
		}

		/// <summary>
		/// One node a case ("name (status)"), one under it for each of its procedures; the case
		/// selected before stays selected.
		/// </summary>
		private void FillCases()
		{
			int selectedCaseId = CurrentCase != null ? CurrentCase.CaseId : 0;
			m_casesTree.BeginUpdate();
			m_casesTree.Nodes.Clear();
			if (m_selectedPatient != null && m_selectedPatient.IsValid)
			{
				foreach (TxCase txCase in TxCase.LoadByPatient(m_selectedPatient.PatientId))
				{
					TreeNode caseNode = m_casesTree.Nodes.Add(txCase.Name + " (" + txCase.Status + ")");
					caseNode.Tag = txCase;
					foreach (IProgressItemContainer item in m_selectedPatient.Progress.Items)
					{
						if (Array.IndexOf(txCase.ItemIds, item.ItemId) >= 0)
						{
							caseNode.Nodes.Add(String.Join(" ", new string[] { item.ToothString, item.Surface, item.AdaCode, item.Description, item.StatusString })).Tag = txCase;
						}
					}
					if (txCase.CaseId == selectedCaseId)
					{
						m_casesTree.SelectedNode = caseNode;
					}
				}
			}
			m_casesTree.ExpandAll();
			m_casesTree.EndUpdate();
		}

		private void Items_Changed(ProgressItems items, IProgressItemContainer[] changedItems)
		{
			FillCases();
		}
	}
}
