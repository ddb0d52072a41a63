using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

namespace Rallato.Customizer
{
	/// <summary>
	/// A form's settings, each under a key: values the form gives, and what is taken from the
	/// form itself, its toolbars and its panes, which the matching Apply methods put back. It is
	/// kept as an XML file of Item elements, each holding its key, its type and its value: as
	/// text where the type converts from text (enums, bools, strings), else as XmlSerializer
	/// writes it.
	/// </summary>
	public class CustomizerCollection
	{
		private Dictionary<string, object> m_items = new Dictionary<string, object>();

		public CustomizerCollection()
		{
		}

		#region Items
		/// <summary>
		/// The value kept under the key, or null.
		/// </summary>
		public object GetItem(string key)
		{
			object value;
			m_items.TryGetValue(key, out value);
			return value;
		}

		/// <summary>
		/// Keeps the value under the key, replacing any value kept there.
		/// </summary>
		public void AddItem(string key, object value)
		{
			m_items[key] = value;
		}
		#endregion

		#region Form
		/// <summary>
		/// Keeps the form's position and size in its normal state.
		/// </summary>
		public void AddFormPosAndSize(string key, Form form)
		{
			Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			AddItem(key, new int[] { bounds.X, bounds.Y, bounds.Width, bounds.Height });
		}

		public void ApplyFormPosAndSize(string key, Form form)
		{
			int[] bounds = GetItem(key) as int[];
			if (bounds != null)
			{
				form.StartPosition = FormStartPosition.Manual;
				form.Bounds = new Rectangle(bounds[0], bounds[1], bounds[2], bounds[3]);
			}
		}

		/// <summary>
		/// Keeps whether the form is normal, maximized or minimized.
		/// </summary>
		public void AddFormState(string key, Form form)
		{
			AddItem(key, form.WindowState.ToString());
		}

		public void ApplyFormState(string key, Form form)
		{
			string state = GetItem(key) as string;
			if (state != null)
			{
				form.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), state);
			}
		}
		#endregion

		#region Toolbars and panes
		/// <summary>
		/// Keeps each toolbar's visibility and docked position, under key/toolbar/Visible and
		/// key/toolbar/Docked.
		/// </summary>
		public void AddUltraToolbarManager(string key, UltraToolbarsManager manager)
		{
			foreach (UltraToolbar toolbar in manager.Toolbars)
			{
				AddItem(key + "/" + toolbar.Key + "/Visible", toolbar.Visible);
				AddItem(key + "/" + toolbar.Key + "/Docked", toolbar.DockedPosition);
			}
		}

		/// <summary>
		/// Shows and hides the toolbars as kept, checking the state button a toolbar holds in its
		/// Tag to match; with applyAll, docks them as kept too.
		/// </summary>
		public void ApplyUltraToolbarManager(string key, UltraToolbarsManager manager, bool applyAll)
		{
			foreach (UltraToolbar toolbar in manager.Toolbars)
			{
				object visible = GetItem(key + "/" + toolbar.Key + "/Visible");
				object docked = GetItem(key + "/" + toolbar.Key + "/Docked");
				if (visible != null)
				{
					toolbar.Visible = (bool)visible;
					if (toolbar.Tag is StateButtonTool)
					{
						((StateButtonTool)toolbar.Tag).Checked = toolbar.Visible;
					}
				}
				if (applyAll && docked != null)
				{
					toolbar.DockedPosition = (DockedPosition)docked;
				}
			}
		}

		/// <summary>
		/// Keeps whether each pane is closed, under key/pane/Closed.
		/// </summary>
		public void AddUltraDockManager(string key, UltraDockManager manager)
		{
			foreach (DockableControlPane pane in manager.ControlPanes)
			{
				AddItem(key + "/" + pane.Key + "/Closed", pane.Closed);
			}
		}

		/// <summary>
		/// Opens and closes the panes kept; the others stay as they are.
		/// </summary>
		public void ApplyUltraDockManager(string key, UltraDockManager manager)
		{
			foreach (DockableControlPane pane in manager.ControlPanes)
			{
				object closed = GetItem(key + "/" + pane.Key + "/Closed");
				if (closed != null)
				{
					pane.Closed = (bool)closed;
				}
			}
		}
		#endregion

		#region File
		/// <summary>
		/// Writes the collection to the file, replacing it.
		/// </summary>
		internal void Save(string fileName)
		{
			XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
			noNamespaces.Add("", "");
			XmlDocument document = new XmlDocument();
			XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("Customization"));
			foreach (KeyValuePair<string, object> item in m_items)
			{
				Type type = item.Value.GetType();
				XmlElement element = (XmlElement)root.AppendChild(document.CreateElement("Item"));
				element.SetAttribute("Key", item.Key);
				element.SetAttribute("Type", type.FullName);
				TypeConverter converter = TypeDescriptor.GetConverter(type);
				if (converter.CanConvertFrom(typeof(string)))
				{
					element.InnerText = converter.ConvertToInvariantString(item.Value);
					continue;
				}
				XmlDocument value = new XmlDocument();
				using (XmlWriter writer = value.CreateNavigator().AppendChild())
				{
					new XmlSerializer(type).Serialize(writer, item.Value, noNamespaces);
				}
				element.AppendChild(document.ImportNode(value.DocumentElement, true));
			}
			document.Save(fileName);
		}

		/// <summary>
		/// The collection kept in the file, or null when there is no such file.
		/// </summary>
		internal static CustomizerCollection Load(string fileName)
		{
			if (!File.Exists(fileName))
			{
				return null;
			}
			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			CustomizerCollection collection = new CustomizerCollection();
			foreach (XmlElement element in document.DocumentElement.SelectNodes("Item"))
			{
				// Types are named without their assembly, so they are this program's or the
				// runtime's own.
				Type type = Type.GetType(element.GetAttribute("Type"), true);
				TypeConverter converter = TypeDescriptor.GetConverter(type);
				collection.AddItem(element.GetAttribute("Key"), converter.CanConvertFrom(typeof(string))
					? converter.ConvertFromInvariantString(element.InnerText)
					: new XmlSerializer(type).Deserialize(new XmlNodeReader(element.FirstChild)));
			}
			return collection;
		}
		#endregion
	}
}
