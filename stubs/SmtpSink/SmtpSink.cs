// Stand-in for the mail server that the service engine's HOST setting names: a small SMTP
// server on this machine that accepts every message and stores it, headers and body as
// received, in a file of its own (<MailFolder>/<n>.eml). It relays nothing.
// Usage: SmtpSink.exe [port] [folder]; the defaults come from SmtpSink.exe.config.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    static class Program
    {
        static string folder;
        static int count;

        static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            folder = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["MailFolder"];
            Directory.CreateDirectory(folder);
            count = Directory.GetFiles(folder, "*.eml").Length;
            var listener = new TcpListener(IPAddress.Parse(ConfigurationManager.AppSettings["Address"]), port);
            listener.Start();
            Console.WriteLine("SMTP sink listening on port " + port + ", storing mail in " + Path.GetFullPath(folder));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 localhost SMTP sink ready");
                var envelope = new StringBuilder();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    // EHLO gets a single 250 line that names no extensions, so a client sees no
                    // STARTTLS, AUTH or SIZE here, unlike a typical mail server, which lists what
                    // it supports.
                    if (verb == "EHLO" || verb == "HELO")
                        writer.WriteLine("250 localhost");
                    else if (verb == "MAIL" || verb == "RCPT")
                    {
                        envelope.AppendLine("X-Envelope-" + (verb == "MAIL" ? "From: " : "To: ") + line.Substring(line.IndexOf(':') + 1).Trim());
                        writer.WriteLine("250 OK");
                    }
                    else if (verb == "DATA")
                    {
                        // DATA is accepted even before any MAIL or RCPT, where an SMTP server
                        // answers 503 to a command out of sequence.
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        var message = new StringBuilder(envelope.ToString());
                        while ((line = reader.ReadLine()) != null && line != ".")
                            message.AppendLine(line.StartsWith("..") ? line.Substring(1) : line);
                        string file = Path.Combine(folder, Interlocked.Increment(ref count) + ".eml");
                        File.WriteAllText(file, message.ToString());
                        envelope.Clear();
                        writer.WriteLine("250 OK stored as " + Path.GetFileName(file));
                    }
                    else if (verb == "RSET")
                    {
                        envelope.Clear();
                        writer.WriteLine("250 OK");
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    else
                        writer.WriteLine(verb == "NOOP" ? "250 OK" : "502 Command not implemented");
                }
            }
        }
    }
}
