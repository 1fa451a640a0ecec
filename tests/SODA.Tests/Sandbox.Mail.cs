using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SODA.Tests
{
    public sealed partial class Sandbox
    {
        /// <summary>
        /// A mail server on this machine for the run: it takes the mails sent to it and keeps
        /// their text.
        /// </summary>
        public sealed class MailServer : IDisposable
        {
            readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<string> Mails = new List<string>();

            public MailServer()
            {
                m_Listener.Start();
                m_Listener.BeginAcceptTcpClient(Accept, null);
            }

            public int Port
            {
                get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
            }

            void Accept(IAsyncResult Result)
            {
                TcpClient client;
                try { client = m_Listener.EndAcceptTcpClient(Result); }
                catch (Exception) { return; }
                using (client)
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 localhost");
                    StringBuilder data = null;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (data != null)
                        {
                            if (line != ".")
                            {
                                data.AppendLine(line);
                                continue;
                            }
                            lock (Mails) Mails.Add(data.ToString());
                            data = null;
                            writer.WriteLine("250 OK");
                        }
                        else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                        {
                            data = new StringBuilder();
                            writer.WriteLine("354 End with .");
                        }
                        else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                        {
                            writer.WriteLine("221 Bye");
                            break;
                        }
                        else writer.WriteLine("250 OK");
                    }
                }
                try { m_Listener.BeginAcceptTcpClient(Accept, null); }
                catch (Exception) { }
            }

            public void Dispose()
            {
                m_Listener.Stop();
            }
        }
    }
}
