// Stands in for the mail server: Mono's SmtpClient ignores Web.config's deliveryMethod and always sends over SMTP,
// so this listener takes each message on 127.0.0.1 and drops it as an .eml file into the pickup folder.
// Usage: MailPickup --port 2525 --folder /tmp/dbaportal/mail
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

int port = 2525; string folder = "/tmp/dbaportal/mail";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    if (args[i] == "--folder") folder = args[i + 1];
}
Directory.CreateDirectory(folder);
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"ready: mail pickup on 127.0.0.1:{port} -> {folder}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Serve(client, folder));
}

static async Task Serve(TcpClient client, string folder)
{
    using (client)
    {
        var stream = client.GetStream();
        var reader = new StreamReader(stream, Encoding.Latin1);
        var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
        await writer.WriteLineAsync("220 localhost SMTP ready");
        string line;
        while ((line = await reader.ReadLineAsync()) != null)
        {
            string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
            // Only DATA, QUIT and EHLO are told apart, and every other command gets 250 OK
            // whatever its order or content, whereas a standard SMTP server answers an
            // unrecognized command with 500.
            if (verb == "DATA")
            {
                await writer.WriteLineAsync("354 End data with <CR><LF>.<CR><LF>");
                var message = new StringBuilder();
                while ((line = await reader.ReadLineAsync()) != null && line != ".")
                    message.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                string name = Path.Combine(folder, DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".eml");
                File.WriteAllText(name + ".tmp", message.ToString(), Encoding.Latin1);
                File.Move(name + ".tmp", name);
                await writer.WriteLineAsync("250 OK");
            }
            else if (verb == "QUIT") { await writer.WriteLineAsync("221 Bye"); break; }
            else if (verb == "EHLO") await writer.WriteLineAsync("250 localhost");
            else await writer.WriteLineAsync("250 OK");
        }
    }
}
