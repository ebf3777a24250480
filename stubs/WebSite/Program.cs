// Stand-in for the web this project talks to, run with Mono on this machine:
// - the vendor's site: GET serves the files of a folder by their URL path, whatever the host, so
//   that pointing http_proxy at this server makes the code's own address reach it;
// - the terminals server: POST to .../DataStorage.asmx answers GetDevices and GetLicenseInfo with
//   the terminals of a plain devices file, in the text format of Alnotor.DataCollection.Xml;
// - the licensing site: POST to .../licensing.asmx always refuses with a SOAP fault.
// Usage: mono WebSite.exe PORT FOLDER [DEVICES_FILE]
// A devices file has one terminal a line: its id, then name=value fields, e.g. "T1 licensed=true".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;

static class WebSite
{
    static string folder;
    static string devicesFile;

    static void Main(string[] args)
    {
        folder = args[1];
        devicesFile = args.Length > 2 ? args[2] : null;
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("Listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            string[] head = ReadHead(stream).Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] requestLine = head[0].Split(' ');
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < head.Length; i++)
            {
                int colon = head[i].IndexOf(':');
                if (colon > 0)
                    headers[head[i].Substring(0, colon).Trim()] = head[i].Substring(colon + 1).Trim();
            }
            string length;
            byte[] body = new byte[headers.TryGetValue("Content-Length", out length) ? int.Parse(length) : 0];
            for (int read = 0; read < body.Length; )
                read += stream.Read(body, read, body.Length - read);

            // A request through a proxy names the whole address; only its path counts here.
            string target = requestLine[1];
            string path = Uri.UnescapeDataString(target.StartsWith("http") ? new Uri(target).AbsolutePath : target.Split('?')[0]);
            Console.WriteLine(requestLine[0] + " " + target);

            if (requestLine[0] == "POST" && path.EndsWith("DataStorage.asmx", StringComparison.OrdinalIgnoreCase))
            {
                string action;
                headers.TryGetValue("SOAPAction", out action);
                string operation = (action ?? "").Trim('"');
                operation = operation.Substring(operation.LastIndexOf('/') + 1);
                if (operation == "GetDevices" || operation == "GetLicenseInfo")
                    Reply(stream, "200 OK", "text/xml; charset=utf-8", Envelope("<" + operation + "Response xmlns=\"http://alnotor.ru/EasyWarehouse\"><" + operation + "Result>" +
                        SecurityElement.Escape(Devices(operation == "GetLicenseInfo")) + "</" + operation + "Result></" + operation + "Response>"));
                else
                    Reply(stream, "500 Internal Server Error", "text/xml; charset=utf-8", Fault("Unknown operation " + operation));
            }
            else if (requestLine[0] == "POST" && path.EndsWith("licensing.asmx", StringComparison.OrdinalIgnoreCase))
                Reply(stream, "500 Internal Server Error", "text/xml; charset=utf-8", Fault("The licence is refused."));
            else
            {
                string file = Path.Combine(folder, path.TrimStart('/'));
                if (File.Exists(file))
                    Reply(stream, "200 OK", "application/octet-stream", File.ReadAllBytes(file));
                else
                    Reply(stream, "404 Not Found", "text/plain", Encoding.UTF8.GetBytes("Not found"));
            }
        }
    }

    static string ReadHead(Stream stream)
    {
        List<byte> bytes = new List<byte>();
        while (bytes.Count < 4 || bytes[bytes.Count - 4] != '\r' || bytes[bytes.Count - 3] != '\n' || bytes[bytes.Count - 2] != '\r' || bytes[bytes.Count - 1] != '\n')
        {
            int b = stream.ReadByte();
            if (b < 0)
                break;
            bytes.Add((byte)b);
        }
        return Encoding.ASCII.GetString(bytes.ToArray()).TrimEnd();
    }

    static void Reply(Stream stream, string status, string contentType, byte[] body)
    {
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(body, 0, body.Length);
    }

    static byte[] Envelope(string body)
    {
        return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
    }

    static byte[] Fault(string message)
    {
        return Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(message) + "</faultstring></soap:Fault>");
    }

    /// <summary>
    /// The terminals of the devices file as a DeviceInfoCollection; for the licence list, only
    /// those that have a "licensed" field.
    /// </summary>
    static string Devices(bool licenceList)
    {
        StringBuilder xml = new StringBuilder("<Object type=\"Alnotor.Warehouse.DeviceInfoCollection\">");
        foreach (string line in devicesFile == null ? new string[0] : File.ReadAllLines(devicesFile))
        {
            string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || (licenceList && !line.Contains(" licensed=")))
                continue;
            xml.Append("<Item type=\"Alnotor.Warehouse.DeviceInfo\">").Append(Value("DeviceId", parts[0]));
            for (int i = 1; i < parts.Length; i++)
            {
                int eq = parts[i].IndexOf('=');
                if (eq > 0)
                    xml.Append(Value(parts[i].Substring(0, eq), parts[i].Substring(eq + 1)));
            }
            xml.Append("</Item>");
        }
        return xml.Append("</Object>").ToString();
    }

    static string Value(string name, string text)
    {
        bool flag = text == "true" || text == "false";
        return "<Value name=\"" + SecurityElement.Escape(name) + "\" type=\"" + (flag ? "System.Boolean" : "System.String") + "\">" + SecurityElement.Escape(text) + "</Value>";
    }
}
