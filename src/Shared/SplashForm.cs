using System;
using System.Windows.Forms;
using Pelnero.SingleInstance;
using Rallato.Common;
using Rallato.Controls;
using Rallato.Shared.Legacy;

namespace Rallato.Splash
{
	/// <summary>
	/// Starts a module's main form.
	/// </summary>
	public static class SplashForm
	{
		/// <summary>
		/// Creates the module's form, or returns null when there is nothing to run: a chart already
		/// running took the arguments, or the logged-in user lacks the module's right (after a
		/// message saying so).
		/// </summary>
		public static Form LaunchForm(EPelneroModule module, Password.EPermission permission, Type formType, string[] args)
		{
			if (InstanceEnforcer.Enforcer.HandOver(args))
			{
				return null;
			}
			if (!Password.CheckRights(permission))
			{
				RallatoMessageBox.Show("You do not have the rights to open the " + module + " module.", "Pelnero Dental Systems",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return null;
			}
			return (Form)Activator.CreateInstance(formType);
		}
	}
}
