// Stand-in for the Windows RAS dial-up connection: no modem is dialled; the local address is read from
// the network interfaces.
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ClassLibraryCommon
{
    public static class ClassRAS
    {
        public static void Connect(string EntryName)
        {
        }

        public static string GetLocalHostIPAddress()
        {
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                if (n.OperationalStatus == OperationalStatus.Up)
                    foreach (UnicastIPAddressInformation a in n.GetIPProperties().UnicastAddresses)
                        if (a.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a.Address)) return a.Address.ToString();
            return "127.0.0.1";
        }
    }
}
