// Stand-in for the "tcpServer" component (TcpServer / TcpServerConnection) that EmuPSS was built
// with and that no package registry serves. A small real TCP server: it listens on one port,
// accepts several clients, and reports connects, incoming data and errors through the delegates
// declared in src/Enums.cs (tcpServerConnectionChanged, tcpServerError). One worker thread
// accepts clients and polls them, so the data handlers of one server run one after another.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace tcpServer
{
    public class TcpServer
    {
        private readonly List<TcpServerConnection> connections = new List<TcpServerConnection>();
        private TcpListener listener;
        private Thread worker;
        private volatile bool isOpen;

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int setsockopt(IntPtr socket, int level, int name, ref int value, int length);

        public TcpServer(int port)
        {
            Port = port;
        }

        public int Port { get; }

        public bool IsOpen => isOpen;

        // a client has connected
        public event tcpServerConnectionChanged OnConnect;

        // a client has data to read: read it from connection.Socket.GetStream()
        public event tcpServerConnectionChanged OnDataAvailable;

        // a client has gone
        public event tcpServerConnectionChanged OnDisconnect;

        public event tcpServerError OnError;

        public List<TcpServerConnection> Connections
        {
            get { lock (connections) return new List<TcpServerConnection>(connections); }
        }

        // Starts listening on 127.0.0.1 and the other addresses of this machine. A port that cannot be
        // opened (taken by another program) is reported through OnError; the server then stays closed.
        public bool Open()
        {
            if (isOpen) return true;
            try
            {
                listener = new TcpListener(IPAddress.Any, Port);
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // as servers do on Unix: the port can be opened again while old connections wait to end.
                    // Plain SO_REUSEADDR (SOL_SOCKET 1, SO_REUSEADDR 2): Mono's ReuseAddress also sets SO_REUSEPORT,
                    // which would let a second server listen on a taken port.
                    int on = 1;
                    setsockopt(listener.Server.Handle, 1, 2, ref on, sizeof(int));
                }
                listener.Start();
            }
            catch (SocketException e)
            {
                listener = null;
                OnError?.Invoke(this, e);
                return false;
            }
            isOpen = true;
            worker = new Thread(Run) { IsBackground = true, Name = "tcpServer " + Port };
            worker.Start();
            return true;
        }

        public void Close()
        {
            if (!isOpen) return;
            isOpen = false;
            try { listener.Stop(); } catch (SocketException) { }
            if (worker != null && worker != Thread.CurrentThread) worker.Join(2000);
            foreach (TcpServerConnection c in Connections)
            {
                c.Close();
            }
            lock (connections) connections.Clear();
        }

        // Sends data to every connected client but <except> (null: to all of them).
        public void Send(byte[] data, TcpServerConnection except)
        {
            foreach (TcpServerConnection c in Connections)
            {
                if (c != except) c.SendData(data);
            }
        }

        private void Run()
        {
            while (isOpen)
            {
                try
                {
                    while (isOpen && listener.Pending())
                    {
                        var c = new TcpServerConnection(listener.AcceptTcpClient(), this);
                        lock (connections) connections.Add(c);
                        Raise(OnConnect, c);
                    }
                    foreach (TcpServerConnection c in Connections)
                    {
                        if (!c.Connected)
                        {
                            Drop(c);
                        }
                        else if (c.Socket.Available > 0)
                        {
                            Raise(OnDataAvailable, c);
                        }
                    }
                }
                catch (Exception e)
                {
                    if (isOpen) OnError?.Invoke(this, e);
                }
                Thread.Sleep(10);
            }
        }

        internal void Drop(TcpServerConnection c)
        {
            bool had;
            lock (connections) had = connections.Remove(c);
            c.Close();
            if (had) Raise(OnDisconnect, c);
        }

        private void Raise(tcpServerConnectionChanged handler, TcpServerConnection c)
        {
            try
            {
                handler?.Invoke(c);
            }
            catch (Exception e)
            {
                OnError?.Invoke(this, e);
            }
        }
    }
}
