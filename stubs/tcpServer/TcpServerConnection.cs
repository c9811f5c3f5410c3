// Stand-in for TcpServerConnection of the "tcpServer" component (see TcpServer.cs): one client
// connected to a TcpServer.
using System;
using System.IO;
using System.Net.Sockets;

namespace tcpServer
{
    public class TcpServerConnection
    {
        private readonly TcpServer server;
        private readonly object sendLock = new object();

        public TcpServerConnection(TcpClient socket, TcpServer server)
        {
            Socket = socket;
            this.server = server;
        }

        public TcpClient Socket { get; }

        public TcpServer Server => server;

        public bool Connected
        {
            get
            {
                try
                {
                    Socket client = Socket.Client;
                    if (client == null || !client.Connected) return false;
                    // readable with nothing to read: the other side has closed
                    return !(client.Poll(0, SelectMode.SelectRead) && client.Available == 0);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        // Sends data to this client; a client that has gone is dropped from its server.
        public void SendData(byte[] data)
        {
            try
            {
                lock (sendLock)
                {
                    Socket.GetStream().Write(data, 0, data.Length);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                server.Drop(this);
            }
        }

        public void Close()
        {
            try { Socket.Close(); } catch (Exception) { }
        }
    }
}
