using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rallato.Controls.ProcCodeList
{
	/// <summary>
	/// The procedure codes pane: the practice's codes by category. A chosen code (double-click or
	/// Enter) posts at once; Post posts the checked codes. Either way ProcessProceduresEvent
	/// carries the codes and the checks are cleared.
	/// </summary>
	public class ProcCodeList : UserControl
	{
		private RallatoProcCodeTree m_tree;

		/// <summary>
		/// Codes were chosen to post.
		/// </summary>
		public event ProcessProcedures ProcessProceduresEvent;

		public ProcCodeList()
		{
			m_tree = new RallatoProcCodeTree(RallatoProcCodeTreeType.OnlyProcCodes);
			m_tree.CheckBoxes = true;
			m_tree.Dock = DockStyle.Fill;
			m_tree.TextChanged += delegate { Post(new string[] { m_tree.Text }); };
			m_tree.AfterCheck += new TreeViewEventHandler(Tree_AfterCheck);
			Button postButton = new Button();
			postButton.Text = "&Post";
			postButton.Dock = DockStyle.Bottom;
			postButton.Click += delegate { Post(CheckedCodes()); };
			Controls.Add(m_tree);
			Controls.Add(postButton);
		}

		/// <summary>
		/// Clears the checks and the selection.
		/// </summary>
		public void DeselectAll()
		{
			foreach (TreeNode category in m_tree.Nodes)
			{
				category.Checked = false;
				foreach (TreeNode code in category.Nodes)
				{
					code.Checked = false;
				}
			}
			m_tree.SelectedNode = null;
		}

		/// <summary>
		/// Checking a category checks or clears all of its codes.
		/// </summary>
		private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			foreach (TreeNode code in e.Node.Nodes)
			{
				code.Checked = e.Node.Checked;
			}
		}

		private string[] CheckedCodes()
		{
			List<string> codes = new List<string>();
			foreach (TreeNode category in m_tree.Nodes)
			{
				foreach (TreeNode code in category.Nodes)
				{
					if (code.Checked)
					{
						codes.Add(code.Name);
					}
				}
			}
			return codes.ToArray();
		}

		private void Post(string[] codes)
		{
			DeselectAll();
			if (codes.Length > 0 && ProcessProceduresEvent != null)
			{
				ProcessProceduresEvent(this, codes);
			}
		}
	}
}
