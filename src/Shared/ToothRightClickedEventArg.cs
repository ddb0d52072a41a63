using System;
using System.Drawing;

namespace Rallato.Shared
{
	/// <summary>
	/// The tooth position right-clicked and the point of the click in the chart's coordinates.
	/// </summary>
	public class ToothRightClickedEventArg : EventArgs
	{
		public ToothRightClickedEventArg(short toothPosition, Point point)
		{
			ToothPosition = toothPosition;
			Point = point;
		}

		public short ToothPosition { get; private set; }

		public Point Point { get; private set; }
	}
}
