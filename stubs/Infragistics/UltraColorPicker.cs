// Stand-in for the commercial WinForms control suite (no package registry serves it): the suite's
// colour picker: a button showing the colour, which opens the colour dialog.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A button showing a swatch and the name of its colour. Clicking it opens the colour dialog
	/// with the picker's custom colours; choosing a colour sets Color, and the dialog's custom
	/// colours are kept.
	/// </summary>
	public class UltraColorPicker : Button, ISupportInitialize
	{
		private Color m_color = Color.Empty;
		private CustomColorItem[] m_customColors = new CustomColorItem[16];

		public UltraColorPicker()
		{
			for (int i = 0; i < m_customColors.Length; i++)
			{
				m_customColors[i] = new CustomColorItem();
			}
			ImageAlign = ContentAlignment.MiddleLeft;
			TextAlign = ContentAlignment.MiddleLeft;
			TextImageRelation = TextImageRelation.ImageBeforeText;
		}

		/// <summary>
		/// Raised when Color changes, by code or by the dialog.
		/// </summary>
		public event EventHandler ColorChanged;

		/// <summary>
		/// Raised after the dialog has closed.
		/// </summary>
		public event EventHandler AfterCloseUp;

		/// <summary>
		/// Raised before the dialog opens; cancelling keeps it closed.
		/// </summary>
		public event CancelEventHandler BeforeDropDown;

		public Color Color
		{
			get { return m_color; }
			set
			{
				if (m_color == value)
				{
					return;
				}
				m_color = value;
				Bitmap swatch = new Bitmap(16, 12);
				using (Graphics g = Graphics.FromImage(swatch))
				{
					g.Clear(value);
					g.DrawRectangle(Pens.Black, 0, 0, 15, 11);
				}
				Image = swatch;
				Text = value.Name;
				if (ColorChanged != null)
				{
					ColorChanged(this, EventArgs.Empty);
				}
			}
		}

		public CustomColorItem[] CustomColors
		{
			get { return m_customColors; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			CancelEventArgs before = new CancelEventArgs();
			if (BeforeDropDown != null)
			{
				BeforeDropDown(this, before);
			}
			if (before.Cancel)
			{
				return;
			}
			// Windows' colour dialog keeps custom colours as COLORREF values, Mono's as ARGB values.
			bool argb = Type.GetType("Mono.Runtime") != null;
			using (ColorDialog dialog = new ColorDialog())
			{
				int[] custom = new int[m_customColors.Length];
				for (int i = 0; i < custom.Length; i++)
				{
					custom[i] = argb ? m_customColors[i].Color.ToArgb() : ColorTranslator.ToWin32(m_customColors[i].Color);
				}
				dialog.Color = m_color;
				dialog.FullOpen = true;
				dialog.CustomColors = custom;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
				{
					Color = dialog.Color;
				}
				custom = dialog.CustomColors;
				for (int i = 0; i < custom.Length && i < m_customColors.Length; i++)
				{
					m_customColors[i].Color = argb ? Color.FromArgb(custom[i]) : ColorTranslator.FromWin32(custom[i]);
				}
			}
			if (AfterCloseUp != null)
			{
				AfterCloseUp(this, EventArgs.Empty);
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
