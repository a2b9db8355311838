/*
 * Sends one request packet over UDP and waits for the reply that matches it, retrying when none
 * comes. Callers fill functionID, iDevSn and data or data1024, then call a run method. The
 * UdpClient is made on first use and reused until close. A result of 1 means recv or recv1024
 * holds the reply; -1 means no match came or sending failed.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace WGController32_CSharp
{
    /// <summary>
    /// Short-packet UDP client. A packet is 64 bytes (1024 for runCloud1024): [0]=0x17,
    /// [1]=functionID, [4..7]=iDevSn little-endian, data from [8]. It goes to the cloud server at
    /// ip:port, which relays it to the controller by its serial number; the reply has the same
    /// layout and lands in recv (recv1024).
    /// </summary>
    public class WGPacketShort
    {
        public byte functionID;
        public int iDevSn;
        public byte[] data = new byte[56];
        public byte[] data1024 = new byte[1024 - 8];
        public byte[] recv = new byte[64];
        public byte[] recv1024 = new byte[1024];
        private UdpClient udp;

        /// <summary>
        /// Replacing the payload arrays zeroes them, so bytes from the previous command don't carry
        /// into the next; recv buffers keep the last reply.
        /// </summary>
        public void Reset()
        {
            data = new byte[56];
            data1024 = new byte[1024 - 8];
        }

        public int runCloud(string ip, int port)
        {
            return run(ip, port, 64, data, 3);
        }

        public int runCloudNoTry(string ip, int port)
        {
            return run(ip, port, 64, data, 1);
        }

        public int runCloud1024(string ip, int port)
        {
            return run(ip, port, 1024, data1024, 3);
        }

        private int run(string ip, int port, int size, byte[] payload, int tries)
        {
            byte[] packet = new byte[size];
            packet[0] = 0x17;
            packet[1] = functionID;
            Array.Copy(BitConverter.GetBytes(iDevSn), 0, packet, 4, 4);
            // Longer payloads are cut to size-8: data's 56 bytes fill 8..63, data1024's 1016 fill
            // 8..1023; bytes 2 and 3 stay zero.
            Array.Copy(payload, 0, packet, 8, Math.Min(payload.Length, size - 8));
            try
            {
                IPAddress address;
                if (!IPAddress.TryParse(ip, out address))
                {
                    // A host name takes its first IPv4 address; with none, address is null, the
                    // IPEndPoint constructor throws, and -1 is returned.
                    address = Array.Find(Dns.GetHostAddresses(ip), a => a.AddressFamily == AddressFamily.InterNetwork);
                }
                if (udp == null)
                {
                    udp = new UdpClient();
                    // A Receive timeout throws SocketException, ending the inner loop and starting
                    // the next try, so with no stray packets runCloud gives up after about 1.2 s.
                    udp.Client.ReceiveTimeout = 400;
                }
                IPEndPoint server = new IPEndPoint(address, port);
                for (int i = 0; i < tries; i++)
                {
                    udp.Send(packet, packet.Length, server);
                    try
                    {
                        for (; ; )
                        {
                            IPEndPoint from = null;
                            byte[] reply = udp.Receive(ref from);
                            // A late answer to an earlier packet is skipped.
                            if (reply.Length == size && reply[1] == functionID && BitConverter.ToInt32(reply, 4) == iDevSn)
                            {
                                // The received array replaces recv rather than being copied into
                                // it, so an earlier reference to recv keeps the old bytes.
                                if (size == 64) recv = reply; else recv1024 = reply;
                                return 1;
                            }
                        }
                    }
                    catch (SocketException)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return -1;
        }

        public void close()
        {
            if (udp != null)
            {
                udp.Close();
                udp = null;
            }
        }
    }
}
