using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Rallato.Shared.Nondb;

namespace Pelnero.SingleInstance
{
	public delegate void NextInstanceStartedEventHandler(NextInstanceStartedEventArgs e);

	/// <summary>
	/// Keeps one chart running. The first start listens on the loopback port
	/// [General] SingleInstancePort; a later start hands its arguments over that connection and
	/// exits, and the first raises NextInstanceStarted with them on the thread that subscribed.
	/// </summary>
	public class InstanceEnforcer
	{
		private const uint DefaultPort = 47321;
		private NextInstanceStartedEventHandler m_nextInstanceStarted;
		private SynchronizationContext m_context;
		private TcpListener m_listener;

		/// <summary>
		/// The program's enforcer.
		/// </summary>
		public static InstanceEnforcer Enforcer { get; } = new InstanceEnforcer();

		/// <summary>
		/// Raised on the subscriber's thread with the arguments of a later start.
		/// </summary>
		public event NextInstanceStartedEventHandler NextInstanceStarted
		{
			add
			{
				m_context = SynchronizationContext.Current ?? new SynchronizationContext();
				m_nextInstanceStarted += value;
			}
			remove
			{
				m_nextInstanceStarted -= value;
			}
		}

		/// <summary>
		/// Hands the arguments to the instance already running and returns true; when none runs,
		/// this one listens for later starts and returns false.
		/// </summary>
		public bool HandOver(string[] args)
		{
			if (m_listener != null)
			{
				return false;
			}
			IPEndPoint endPoint = new IPEndPoint(IPAddress.Loopback, (int)RegFuncs.GetAppSettingsInt("General", "SingleInstancePort", DefaultPort));
			TcpListener listener = new TcpListener(endPoint);
			try
			{
				listener.Start();
			}
			catch (SocketException)
			{
				using (TcpClient client = new TcpClient())
				{
					client.Connect(endPoint);
					byte[] message = Encoding.UTF8.GetBytes(String.Join("\n", args));
					client.GetStream().Write(message, 0, message.Length);
				}
				return true;
			}
			m_listener = listener;
			Thread thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start();
			return false;
		}

		private void Listen()
		{
			while (true)
			{
				NextInstanceStartedEventArgs e = new NextInstanceStartedEventArgs();
				using (TcpClient client = m_listener.AcceptTcpClient())
				using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
				{
					string text = reader.ReadToEnd();
					e.args = new List<string>(text.Length == 0 ? new string[0] : text.Split('\n')).AsReadOnly();
				}
				// Until someone subscribes, a later start's arguments go unheard.
				m_context?.Post(delegate { m_nextInstanceStarted?.Invoke(e); }, null);
			}
		}
	}
}
