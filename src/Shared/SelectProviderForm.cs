using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rallato.POAssist;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Lets the user choose one provider (the chart provider) or several (a provider filter).
	/// </summary>
	public class SelectProviderForm : Form
	{
		private ListBox m_providerList = new ListBox();
		private Button m_okButton = new Button();
		private Button m_cancelButton = new Button();

		private SelectProviderForm(Provider[] providers, Provider[] current, bool multiple)
		{
			Text = multiple ? "Select Providers" : "Select Provider";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(300, 260);

			m_providerList.Name = "ProviderList";
			m_providerList.Location = new Point(8, 8);
			m_providerList.Size = new Size(284, 212);
			m_providerList.SelectionMode = multiple ? SelectionMode.MultiExtended : SelectionMode.One;
			m_providerList.FormattingEnabled = true;
			m_providerList.Format += delegate(object sender, ListControlConvertEventArgs e)
			{
				Provider provider = (Provider)e.ListItem;
				e.Value = provider.Name + " (" + provider.ProviderId + ")" + (provider.Active ? "" : " - inactive");
			};
			m_providerList.DoubleClick += delegate { m_okButton.PerformClick(); };
			foreach (Provider provider in providers)
			{
				int index = m_providerList.Items.Add(provider);
				if (current != null && Array.Exists(current, delegate(Provider p) { return p != null && p.ProviderId == provider.ProviderId; }))
				{
					m_providerList.SetSelected(index, true);
				}
			}

			m_okButton.Name = "OkButton";
			m_okButton.Text = "OK";
			m_okButton.DialogResult = DialogResult.OK;
			m_okButton.Location = new Point(136, 228);
			m_cancelButton.Name = "CancelButton";
			m_cancelButton.Text = "Cancel";
			m_cancelButton.DialogResult = DialogResult.Cancel;
			m_cancelButton.Location = new Point(217, 228);
			AcceptButton = m_okButton;
			CancelButton = m_cancelButton;
			Controls.AddRange(new Control[] { m_providerList, m_okButton, m_cancelButton });
		}

		/// <summary>
		/// Lets the user choose some of the providers the filter offers, the current ones chosen
		/// to begin with. SelectionMade with the chosen ones, or CancelledClosed (selected null)
		/// when the dialog is cancelled or none is chosen.
		/// </summary>
		public static EProvSelectResult Launch(Provider[] current, out Provider[] selected, UsersFilter filter)
		{
			selected = Choose(RallatoSysCache.Users.Load(filter), current, true);
			return selected != null ? EProvSelectResult.SelectionMade : EProvSelectResult.CancelledClosed;
		}

		/// <summary>
		/// Lets the user choose the chart provider among the active chart users; the choice is
		/// selected into provider (the same object), which raises its InfoChangedEvent.
		/// </summary>
		public static void Launch(ref Provider provider)
		{
			Provider[] chosen = Choose(RallatoSysCache.Users.LoadByFilter(EUserFilter.ActiveChartUsers), new Provider[] { provider }, false);
			if (chosen != null)
			{
				provider.Select(chosen[0]);
			}
		}

		/// <summary>
		/// The chosen providers, or null when cancelled or none is chosen.
		/// </summary>
		private static Provider[] Choose(Provider[] providers, Provider[] current, bool multiple)
		{
			using (SelectProviderForm form = new SelectProviderForm(providers, current, multiple))
			{
				if (form.ShowDialog() != DialogResult.OK || form.m_providerList.SelectedItems.Count == 0)
				{
					return null;
				}
				List<Provider> chosen = new List<Provider>();
				foreach (Provider provider in form.m_providerList.SelectedItems)
				{
					chosen.Add(provider);
				}
				return chosen.ToArray();
			}
		}

		public enum EProvSelectResult
		{
			CancelledClosed,
			SelectionMade
		}
	}
}
