/*
 * Runs a small mail server on the loopback address that records the body of every mail sent to it
 * in Mails. The constructor starts listening and begins an asynchronous accept. Accept serves one
 * client until it quits, then begins the next accept, so clients are served one after another.
 * Mails is locked when a mail is added because the accept callback runs off the test's thread.
 * After Dispose stops the listener, any exception in Accept ends the loop silently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace SODA.Tests
{
    public sealed partial class Sandbox
    {
        /// <summary>A mail server on this machine: it keeps the text of the mails sent to it.</summary>
        public sealed class MailServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reads back.
            /// </summary>
            readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<string> Mails = new List<string>();

            public MailServer()
            {
                m_Listener.Start();
                m_Listener.BeginAcceptTcpClient(Accept, null);
            }

            public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

            void Accept(IAsyncResult Result)
            {
                try
                {
                    using (TcpClient client = m_Listener.EndAcceptTcpClient(Result))
                    using (StreamReader reader = new StreamReader(client.GetStream()))
                    using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        writer.WriteLine("220 localhost");
                        string line, data = null;
                        while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                        {
                            // A null data means command mode, where each command gets a 250 reply.
                            // DATA starts a body with a 354 reply, and each body line is appended
                            // without a reply. A lone "." stores the body and replies 250. For
                            // example, the lines DATA, Hi, "." produce the replies 354, none, 250,
                            // and Mails gains "Hi\n".
                            if (data == null && line.StartsWith("DATA")) data = "";
                            else if (data == null || line == ".")
                            {
                                if (data != null) lock (Mails) Mails.Add(data);
                                data = null;
                            }
                            else
                            {
                                data += line + "\n";
                                continue;
                            }
                            writer.WriteLine(data == null ? "250 OK" : "354 Go on");
                        }
                        writer.WriteLine("221 Bye");
                    }
                    m_Listener.BeginAcceptTcpClient(Accept, null);
                }
                catch (Exception) { }
            }

            public void Dispose()
            {
                m_Listener.Stop();
            }
        }
    }
}
