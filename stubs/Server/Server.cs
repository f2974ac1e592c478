// Stand-in server for what the control requests over the network and can't be had here: the
// workflow-services REST endpoints, served from workflows.xml beside it. It listens on 127.0.0.1 only.
// Start: StandInServer.exe [httpPort] (8480 when not given); the workflow services are then at
// http://127.0.0.1:<httpPort>/SWS/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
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

        private readonly HttpListener listener = new HttpListener();
        private readonly XElement workflows = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "workflows.xml"));

        public static void Main(string[] args)
        {
            int httpPort = args.Length > 0 ? int.Parse(args[0]) : 8480;
            using (Start(httpPort))
            {
                Console.WriteLine("Workflow services at http://127.0.0.1:{0}/SWS/", httpPort);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static Server Start(int httpPort)
        {
            Server server = new Server();
            server.listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", httpPort));
            server.listener.Start();
            new Thread(server.Serve) { IsBackground = true }.Start();
            return server;
        }

        public void Dispose()
        {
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
            string[] unknown = variables.Elements().Select(variable => variable.Name.LocalName).Where(name => !known.Contains(name)).ToArray();
            if (variables.Name != "Variables" || unknown.Length > 0)
                return Output(true, string.Format("The message does not fit {0}: it takes Variables of {1}.", Address(operation), string.Join(", ", known)));

            Console.WriteLine("Message taken by {0}: {1}", Address(operation), string.Join(", ", variables.Elements().Select(variable => variable.Name.LocalName + "=" + variable.Value)));
            return Output(false, "Message taken by " + Address(operation) + ".");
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
}
