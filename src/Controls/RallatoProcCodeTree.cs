using System;
using System.Windows.Forms;

namespace Rallato.Controls
{
	public enum RallatoProcCodeTreeType
	{
		OnlyProcCodes
	}

	public class RallatoProcCodeTree : TreeView
	{
		public RallatoProcCodeTree(RallatoProcCodeTreeType type) { }
		public void SelectCode(string adaCode) { throw new NotImplementedException("Posting"); }
	}
}
