using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Alnotor.Warehouse.Server
{
	/// <summary>
	/// A network adapter of this machine with its IPv4 address.
	/// </summary>
	public class NetworkAdapter
	{
		/// <summary>
		/// The text of the adapter's IPv4 address, for example "192.168.0.5".
		/// </summary>
		public string IPAddress;

		/// <summary>
		/// The adapters that have an IPv4 address; with onlyActive, only those that are up and are
		/// not the loopback.
		/// </summary>
		public static NetworkAdapter[] GetNetworkAdapters(bool onlyActive)
		{
			List<NetworkAdapter> adapters = new List<NetworkAdapter>();
			foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (onlyActive && (ni.OperationalStatus != OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback))
					continue;
				foreach (UnicastIPAddressInformation address in ni.GetIPProperties().UnicastAddresses)
				{
					if (address.Address.AddressFamily == AddressFamily.InterNetwork)
					{
						NetworkAdapter adapter = new NetworkAdapter();
						adapter.IPAddress = address.Address.ToString();
						adapters.Add(adapter);
						break;
					}
				}
			}
			return adapters.ToArray();
		}
	}
}
