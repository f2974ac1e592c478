// Stand-in server for what the control requests over the network and can't be had here: the
// workflow-services REST endpoints, served from workflows.xml beside it, a geocoder answering from
// places.xml beside it, the Harmony API's answer and the Harmony DB service over net.tcp. It listens
// on 127.0.0.1 only.
// Start: StandInServer.exe [httpPort] [netTcpPort] (8480 and 8481 when not given).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace StandInServer
{
    public class Server : IDisposable
    {
        private static readonly XNamespace Host = "http://xsd.belmevel.com/BELMEVELHostLibrary";
        private static readonly XNamespace Arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
        private static readonly string[] Verbs = { "GetAllWorkflows", "GetWorkflowsOperations", "GetWorkflowOperations", "GetParameters" };

        public const string Version = "1.0.0";

        private readonly HttpListener listener = new HttpListener();
        private ServiceHost harmonyDb;
        private readonly XElement workflows = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "workflows.xml"));
        private readonly XElement places = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "places.xml"));

        public static void Main(string[] args)
        {
            int httpPort = args.Length > 0 ? int.Parse(args[0]) : 8480;
            int netTcpPort = args.Length > 1 ? int.Parse(args[1]) : 8481;
            using (Start(httpPort, netTcpPort))
            {
                Console.WriteLine("Workflow services at http://127.0.0.1:{0}/SWS/", httpPort);
                Console.WriteLine("Geocoder at http://127.0.0.1:{0}/maps/api/geocode/xml", httpPort);
                Console.WriteLine("Harmony API at http://127.0.0.1:{0}/HarmonyApi/", httpPort);
                Console.WriteLine("Harmony DB service at net.tcp://127.0.0.1:{0}/HarmonyDbService", netTcpPort);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static Server Start(int httpPort, int netTcpPort)
        {
            Server server = new Server();
            server.listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", httpPort));
            server.listener.Start();
            new Thread(server.Serve) { IsBackground = true }.Start();
            server.harmonyDb = new ServiceHost(typeof(HarmonyDbService));
            server.harmonyDb.AddServiceEndpoint(typeof(IHarmonyDbService), new NetTcpBinding(SecurityMode.None), string.Format("net.tcp://127.0.0.1:{0}/HarmonyDbService", netTcpPort));
            server.harmonyDb.Open();
            return server;
        }

        public void Dispose()
        {
            harmonyDb.Close();
            listener.Stop();
            listener.Close();
        }

        private void Serve()
        {
            try
            {
                while (true)
                    Answer(listener.GetContext());
            }
            catch (Exception) when (!listener.IsListening)
            {
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string text;
            try
            {
                if (path.StartsWith("/SWS/"))
                    text = WorkflowServices(path.Substring(5).Split('/').Select(Uri.UnescapeDataString).ToArray(), context.Request.QueryString["Parameters"]).ToString();
                else if (path == "/maps/api/geocode/xml")
                    text = Geocode(context.Request.QueryString["address"], context.Request.QueryString["key"]).ToString();
                else if (path.StartsWith("/HarmonyApi/"))
                    text = "Harmony API stand-in " + Version;
                else
                {
                    context.Response.StatusCode = 404;
                    text = "Nothing is served at " + path;
                }
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                text = ex.Message;
            }
            byte[] body = Encoding.UTF8.GetBytes(text);
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // {company}[/{workflow}[/{operation}]][/{verb}], the names finding the nodes of workflows.xml.
        private XElement WorkflowServices(string[] path, string parameters)
        {
            string verb = Verbs.Contains(path.Last()) ? path.Last() : "";
            string[] names = path.Take(verb == "" ? path.Length : path.Length - 1).ToArray();
            XElement node = workflows;
            foreach (string name in names)
            {
                node = node.Elements().FirstOrDefault(child => (string)child.Attribute("Name") == name);
                if (node == null)
                    return Output(true, string.Format("{0} was not found in the workflow definitions.", string.Join("/", names)));
            }

            switch (node.Name.LocalName + "/" + verb)
            {
                case "Company/GetAllWorkflows":
                case "Workflow/GetWorkflowOperations":
                    return List(node.Elements().Select(Address));
                case "Operation/GetParameters":
                    return List(node.Elements().Select(parameter => (string)parameter.Attribute("Name")));
                case "Company/GetWorkflowsOperations":
                    return Output(false, node.HasElements ? string.Concat(node.Elements().Select(workflow => new XElement("SWSWorkflow",
                        new XAttribute("Name", Address(workflow)), workflow.Elements().Select(operation => new XElement("SWSWorkflowOperation", Address(operation)))).ToString(SaveOptions.DisableFormatting))) : null);
                case "Operation/":
                    if (parameters != null)
                        return TakeMessage(node, parameters);
                    break;
            }
            return Output(true, string.Format("{0} is not a request that the workflow services answer.", string.Join("/", path)));
        }

        private XElement TakeMessage(XElement operation, string parameters)
        {
            XElement variables;
            try
            {
                variables = XElement.Parse(parameters);
            }
            catch (XmlException ex)
            {
                return Output(true, "The Parameters are not XML: " + ex.Message);
            }
            HashSet<string> known = new HashSet<string>(operation.Elements().Select(parameter => (string)parameter.Attribute("Name")));
            if (variables.Name != "Variables" || variables.Elements().Any(variable => !known.Contains(variable.Name.LocalName)))
                return Output(true, string.Format("The message does not fit {0}: it takes Variables of {1}.", Address(operation), string.Join(", ", known)));

            Console.WriteLine("Message taken by {0}: {1}", Address(operation), string.Join(", ", variables.Elements().Select(variable => variable.Name.LocalName + "=" + variable.Value)));
            return Output(false, "Message taken by " + Address(operation) + ".");
        }

        // A GeocodeResponse of the places whose address holds the one asked for.
        private XElement Geocode(string address, string key)
        {
            // Only the key's presence is checked, never its value; the public geocoding service
            // also answers REQUEST_DENIED for a key it does not accept.
            if (string.IsNullOrEmpty(key))
                return new XElement("GeocodeResponse", new XElement("status", "REQUEST_DENIED"));
            // A place matches only when its stored address contains the asked text, ignoring case;
            // the public geocoder parses the address and can find places worded differently.
            XElement[] matches = places.Elements().Where(place => !string.IsNullOrWhiteSpace(address) &&
                ((string)place.Attribute("Address")).IndexOf(address.Trim(), StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
            return new XElement("GeocodeResponse", new XElement("status", matches.Length > 0 ? "OK" : "ZERO_RESULTS"), matches.Select(place => new XElement("result",
                new XElement("formatted_address", (string)place.Attribute("Address")),
                new XElement("geometry", new XElement("location", new XElement("lat", (string)place.Attribute("Lat")), new XElement("lng", (string)place.Attribute("Lng")))))));
        }

        private static string Address(XElement node)
        {
            return string.Join("/", node.AncestorsAndSelf().Reverse().Skip(1).Select(element => (string)element.Attribute("Name")));
        }

        private static XElement Output(bool isError, string message)
        {
            return new XElement(Host + "BELMEVELOutput", new XElement(Host + "IsError", isError), message == null ? null : new XElement(Host + "Message", message));
        }

        private static XElement List(IEnumerable<string> items)
        {
            return new XElement(Host + "BELMEVELListOutput", new XElement(Host + "ListOutput", new XAttribute(XNamespace.Xmlns + "a", Arrays), items.Select(item => new XElement(Arrays + "string", item))));
        }
    }

    // The one operation of the Harmony DB service's contract that the control calls.
    [ServiceContract(Name = "ISYSPROHarmonyDBService", Namespace = "http://tempuri.org/")]
    public interface IHarmonyDbService
    {
        [OperationContract(Action = "http://tempuri.org/ISYSPROHarmonyDBService/GetServiceVersion", ReplyAction = "http://tempuri.org/ISYSPROHarmonyDBService/GetServiceVersionResponse")]
        string GetServiceVersion();
    }

    public class HarmonyDbService : IHarmonyDbService
    {
        public string GetServiceVersion()
        {
            return Server.Version;
        }
    }
}
