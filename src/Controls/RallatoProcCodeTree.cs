using System;
using System.Windows.Forms;
using Rallato.POAssist;

namespace Rallato.Controls
{
	/// <summary>
	/// What a procedure code tree lists.
	/// </summary>
	public enum RallatoProcCodeTreeType
	{
		/// <summary>
		/// The practice's procedure codes, multi-codes included.
		/// </summary>
		OnlyProcCodes
	}

	/// <summary>
	/// The practice's procedure codes under their categories. A code node's Name is its ADA
	/// code. Double-clicking a code, or Enter on it, chooses it: the tree's Text becomes the
	/// code and TextChanged is raised, even when the same code is chosen again.
	/// </summary>
	public class RallatoProcCodeTree : TreeView
	{
		public RallatoProcCodeTree(RallatoProcCodeTreeType type)
		{
			HideSelection = false;
			foreach (ProcedureCategory category in RallatoSysCache.ProcedureCodes.Categories)
			{
				TreeNode categoryNode = new TreeNode(category.Name);
				foreach (ProcedureCodeRecord code in RallatoSysCache.ProcedureCodes.Codes)
				{
					if (code.Category == category.Id)
					{
						categoryNode.Nodes.Add(code.ADACode, code.ADACode + "  " + code.Description);
					}
				}
				if (categoryNode.Nodes.Count > 0)
				{
					Nodes.Add(categoryNode);
				}
			}
		}

		/// <summary>
		/// Selects and shows the code's node (ADA code, case ignored); an unknown code selects
		/// nothing.
		/// </summary>
		public void SelectCode(string adaCode)
		{
			TreeNode[] found = Nodes.Find(adaCode, true);
			SelectedNode = found.Length > 0 ? found[0] : null;
			if (SelectedNode != null)
			{
				SelectedNode.EnsureVisible();
			}
		}

		protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseDoubleClick(e);
			ChooseCode(e.Node);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter)
			{
				ChooseCode(SelectedNode);
			}
		}

		private void ChooseCode(TreeNode node)
		{
			if (node == null || node.Parent == null)
			{
				return;
			}
			if (Text == node.Name)
			{
				OnTextChanged(EventArgs.Empty);
			}
			else
			{
				Text = node.Name;
			}
		}
	}
}
