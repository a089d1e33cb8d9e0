// Stand-in for the Exchange Web Services managed API (Microsoft.Exchange.WebServices), which no package
// registry here serves. It holds only the members ScheduleViewer calls. Every call goes over HTTP, as
// plain XML with the service's credentials (HTTP Basic), to service.Url: the stand-in server of
// stubs/ExchangeServer speaks that protocol. There is no autodiscover service: set [Override] ManualURL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion { Exchange2007_SP1, Exchange2010 }

    public enum WellKnownFolderName { Calendar, PublicFoldersRoot }

    public enum LegacyFreeBusyStatus { Free, Tentative, Busy, OOF, NoData }

    public enum UserConfigurationProperties { All }

    public class WebCredentials
    {
        public WebCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        internal string Username { get; }
        internal string Password { get; }
    }

    public class ExchangeService
    {
        readonly ExchangeVersion requestedServerVersion;

        public ExchangeService() : this(ExchangeVersion.Exchange2010)
        {
        }

        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
            this.requestedServerVersion = requestedServerVersion;
        }

        public WebCredentials Credentials { get; set; }

        public Uri Url { get; set; }

        public void AutodiscoverUrl(string emailAddress)
        {
            throw new InvalidOperationException("No autodiscover service answers for " + emailAddress
                + ": set [Override] ManualURL in config.ini to the URL of the Exchange server.");
        }

        public FindFoldersResults FindFolders(string parentFolderId, SearchFilter searchFilter, FolderView view)
        {
            // Any other filter makes this cast throw InvalidCastException. The real API accepts
            // every SearchFilter type.
            var filter = (SearchFilter.IsEqualTo)searchFilter;
            XElement answer = Call(new XElement("FindFolders", new XAttribute("parent", parentFolderId),
                new XAttribute("property", filter.Property), new XAttribute("value", filter.Value),
                new XAttribute("max", view.PageSize)));
            return new FindFoldersResults((int)answer.Attribute("total"), answer.Elements().Select(f => new Folder(f)).ToList());
        }

        public FindItemsResults<Appointment> FindAppointments(string parentFolderId, CalendarView calendarView)
        {
            XElement answer = Call(new XElement("FindAppointments", new XAttribute("folder", parentFolderId),
                new XAttribute("start", calendarView.StartDate), new XAttribute("end", calendarView.EndDate)));
            var appointments = answer.Elements().Select(a => new Appointment(this, a)).ToList();
            return new FindItemsResults<Appointment>(appointments, appointments.Count < (int)answer.Attribute("total"));
        }

        /// <summary>
        /// posts the request to the server and returns its answer; an HTTP error (401 for wrong credentials) throws a WebException
        /// </summary>
        internal XElement Call(XElement request)
        {
            request.SetAttributeValue("version", requestedServerVersion);
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.Authorization] = "Basic "
                    + Convert.ToBase64String(Encoding.UTF8.GetBytes(Credentials.Username + ":" + Credentials.Password));
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                return XElement.Parse(client.UploadString(Url, request.ToString()));
            }
        }
    }

    public class Folder
    {
        internal Folder(XElement folder)
        {
            Id = (string)folder.Attribute("id");
            DisplayName = (string)folder.Attribute("name");
            FolderClass = (string)folder.Attribute("class");
        }

        /// <summary>
        /// Ids are strings here. The real API uses FolderId and ItemId objects.
        /// </summary>
        public string Id { get; }
        public string DisplayName { get; }
        public string FolderClass { get; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return new Folder(service.Call(new XElement("Bind", new XAttribute("folder", name))));
        }
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
            PageSize = pageSize;
        }

        internal int PageSize { get; }
    }

    public static class FolderSchema
    {
        public const string DisplayName = "DisplayName";
    }

    public abstract class SearchFilter
    {
        public class IsEqualTo : SearchFilter
        {
            public IsEqualTo(string propertyDefinition, object value)
            {
                Property = propertyDefinition;
                Value = value;
            }

            internal string Property { get; }
            internal object Value { get; }
        }
    }

    public class FindFoldersResults
    {
        internal FindFoldersResults(int totalCount, List<Folder> folders)
        {
            TotalCount = totalCount;
            Folders = folders;
        }

        public int TotalCount { get; }
        public List<Folder> Folders { get; }
    }

    public class FindItemsResults<T> : IEnumerable<T>
    {
        readonly List<T> items;

        internal FindItemsResults(List<T> items, bool moreAvailable)
        {
            this.items = items;
            MoreAvailable = moreAvailable;
        }

        public bool MoreAvailable { get; }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class CalendarView
    {
        public CalendarView(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    public class Appointment
    {
        readonly ExchangeService service;
        readonly string id;

        internal Appointment(ExchangeService service, XElement appointment)
        {
            this.service = service;
            id = (string)appointment.Attribute("id");
            Start = (DateTime)appointment.Attribute("start");
            End = (DateTime)appointment.Attribute("end");
            Subject = (string)appointment.Attribute("subject") ?? "";
            Location = (string)appointment.Attribute("location") ?? "";
            LegacyFreeBusyStatus = (LegacyFreeBusyStatus)Enum.Parse(typeof(LegacyFreeBusyStatus), (string)appointment.Attribute("status") ?? "Busy");
            Categories = appointment.Elements("category").Select(c => c.Value).ToList();
        }

        public DateTime Start { get; }
        public DateTime End { get; }
        public string Subject { get; }
        public string Location { get; }
        public LegacyFreeBusyStatus LegacyFreeBusyStatus { get; }
        public List<string> Categories { get; }
        /// <summary>
        /// Null until Load runs; the real API throws when reading a property that was not loaded.
        /// The real Body is also a MessageBody, not a string.
        /// </summary>
        public string Body { get; private set; }

        /// <summary>
        /// loads the whole appointment, its body included
        /// </summary>
        public void Load()
        {
            Body = (string)service.Call(new XElement("GetItem", new XAttribute("id", id))).Element("body") ?? "";
        }
    }

    public class UserConfiguration
    {
        ExchangeService service;
        string name;
        WellKnownFolderName parentFolderName;

        public byte[] XmlData { get; set; }

        public static UserConfiguration Bind(ExchangeService service, string name, WellKnownFolderName parentFolderName, UserConfigurationProperties properties)
        {
            XElement answer = service.Call(new XElement("GetUserConfiguration", new XAttribute("name", name), new XAttribute("folder", parentFolderName)));
            return new UserConfiguration
            {
                service = service,
                name = name,
                parentFolderName = parentFolderName,
                XmlData = Convert.FromBase64String(answer.Value)
            };
        }

        public void Update()
        {
            service.Call(new XElement("UpdateUserConfiguration", new XAttribute("name", name), new XAttribute("folder", parentFolderName),
                Convert.ToBase64String(XmlData)));
        }
    }
}
