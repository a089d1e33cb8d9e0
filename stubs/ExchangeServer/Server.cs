// Stand-in Exchange server for ScheduleViewer: no Exchange server can be had here. It serves one store
// file (accounts with their own Calendar and its CategoryList configuration, the public folder tree and
// the appointments of both) over HTTP, in the plain XML protocol of the replacement client in
// stubs/Microsoft.Exchange.WebServices.
// Start: mono ExchangeServer.exe STORE.xml http://localhost:PORT/   (store.xml beside this file is an example)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ExchangeServer
{
    public class Server
    {
        readonly string storeFile;
        readonly XDocument store;
        /// <summary>
        /// Ids are positions in this list, fixed when the store file is loaded. Exchange instead
        /// gives folders and items opaque string ids.
        /// </summary>
        readonly List<XElement> items;   // folders and appointments: the index is the id
        readonly HttpListener listener = new HttpListener();

        Server(string storeFile)
        {
            this.storeFile = storeFile;
            store = XDocument.Load(storeFile);
            items = store.Descendants().Where(e => e.Name == "calendar" || e.Name == "public" || e.Name == "folder" || e.Name == "appointment").ToList();
        }

        static void Main(string[] args)
        {
            Start(args[0], args[1]);
            Console.WriteLine("Serving " + args[0] + " at " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// serves the store file at the prefix (such as http://localhost:8080/) on a thread of its own
        /// </summary>
        public static void Start(string storeFile, string prefix)
        {
            var server = new Server(storeFile);
            server.listener.Prefixes.Add(prefix);
            server.listener.Start();
            new Thread(server.Listen) { IsBackground = true }.Start();
        }

        void Listen()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = 200;
                string answer;
                try
                {
                    XElement account = Authenticate(context.Request.Headers["Authorization"]);
                    if (account == null)
                    {
                        status = 401;
                        answer = new XElement("error", "wrong email address or password").ToString();
                    }
                    else
                    {
                        answer = Answer(account, XElement.Load(context.Request.InputStream)).ToString();
                    }
                }
                catch (KeyNotFoundException ex)
                {
                    status = 404;
                    answer = new XElement("error", ex.Message).ToString();
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = new XElement("error", ex.Message).ToString();
                }
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        XElement Authenticate(string authorization)
        {
            // Only HTTP Basic against an account in the store file is accepted. Exchange also
            // accepts other schemes, such as NTLM.
            if (authorization == null || !authorization.StartsWith("Basic "))
            {
                return null;
            }
            string[] user = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2);
            return store.Root.Elements("account").FirstOrDefault(a =>
                string.Equals((string)a.Attribute("email"), user[0], StringComparison.OrdinalIgnoreCase)
                && (string)a.Attribute("password") == user[1]);
        }

        XElement Answer(XElement account, XElement request)
        {
            switch (request.Name.LocalName)
            {
                case "Bind":
                    return FolderAnswer(WellKnownFolder(account, request));
                case "FindFolders":
                    if ((string)request.Attribute("property") != "DisplayName")
                    {
                        throw new NotSupportedException("folders are found by DisplayName only");
                    }
                    var folders = Item(request, "parent").Elements("folder")
                        .Where(f => string.Equals((string)f.Attribute("name"), (string)request.Attribute("value"), StringComparison.OrdinalIgnoreCase))
                        .ToList();
                    return new XElement("folders", new XAttribute("total", folders.Count), folders.Take((int)request.Attribute("max")).Select(FolderAnswer));
                case "FindAppointments":
                    DateTime start = (DateTime)request.Attribute("start"), end = (DateTime)request.Attribute("end");
                    var appointments = Item(request, "folder").Elements("appointment")
                        .Where(a => (DateTime)a.Attribute("start") < end && (DateTime)a.Attribute("end") > start)
                        .ToList();
                    return new XElement("appointments", new XAttribute("total", appointments.Count),
                        appointments.Select(a => new XElement("appointment", new XAttribute("id", items.IndexOf(a)), a.Attributes(), a.Elements("category"))));
                case "GetItem":
                    XElement item = Item(request, "id");
                    return new XElement("appointment", new XAttribute("id", items.IndexOf(item)), item.Attributes(), item.Elements());
                case "GetUserConfiguration":
                    return new XElement("config", Convert.ToBase64String(Encoding.UTF8.GetBytes(Configuration(account, request).Elements().First().ToString())));
                case "UpdateUserConfiguration":
                    Configuration(account, request).ReplaceNodes(XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(request.Value))));
                    store.Save(storeFile);
                    return new XElement("config");
                default:
                    throw new NotSupportedException(request.Name.LocalName);
            }
        }

        XElement FolderAnswer(XElement folder)
        {
            return new XElement("folder", new XAttribute("id", items.IndexOf(folder)), folder.Attribute("name"), folder.Attribute("class"));
        }

        XElement Item(XElement request, string attribute)
        {
            int id = (int)request.Attribute(attribute);
            if (id < 0 || id >= items.Count)
            {
                throw new KeyNotFoundException("no folder or item has the id " + id);
            }
            return items[id];
        }

        XElement WellKnownFolder(XElement account, XElement request)
        {
            return (string)request.Attribute("folder") == "Calendar" ? account.Element("calendar") : store.Root.Element("public");
        }

        XElement Configuration(XElement account, XElement request)
        {
            XElement configuration = WellKnownFolder(account, request).Elements("config").FirstOrDefault(c => (string)c.Attribute("name") == (string)request.Attribute("name"));
            if (configuration == null)
            {
                throw new KeyNotFoundException("no user configuration " + (string)request.Attribute("name"));
            }
            return configuration;
        }
    }
}
