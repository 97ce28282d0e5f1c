// Stand-in for the sign controller: its SOAP 1.1 services over HTTP, as the basicHttpBinding
// clients of M4Config call them, behind HTTP Basic credentials.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace SignControllerStandIn
{
    class SoapServer
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string RP = "http://standards.privifen.com/ResourceProperties.xsd";
        private const string PlayerControl = "http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl";
        private const string RPAction = "http://localhost:8080/";
        private const string PlayerAction = "http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/";

        private readonly Controller controller;
        private readonly string credentials;

        public SoapServer(Controller controller, string user, string password)
        {
            this.controller = controller;
            credentials = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
        }

        public void Start()
        {
            foreach (int port in new[] { Controller.ConfigPort, Controller.StatusPort, Controller.PlayerPort, Controller.DiagnosticsPort })
            {
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Prefixes.Add("http://localhost:" + port + "/");
                listener.Start();
                Task.Run(() => Serve(listener, port));
            }
        }

        private async Task Serve(HttpListener listener, int port)
        {
            while (true)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                _ = Task.Run(() => Handle(context, port));
            }
        }

        private void Handle(HttpListenerContext context, int port)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                if (context.Request.Headers["Authorization"] != credentials)
                {
                    response.StatusCode = 401;
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"" + Controller.Name + "\"");
                    return;
                }
                string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
                XmlDocument request = new XmlDocument();
                request.XmlResolver = null;
                request.Load(context.Request.InputStream);
                XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
                ns.AddNamespace("s", SoapNamespace);
                XmlElement body = (XmlElement)request.SelectSingleNode("/s:Envelope/s:Body/*", ns);

                string reply;
                try
                {
                    reply = Dispatch(port, action, body);
                }
                catch (ControllerFault fault)
                {
                    response.StatusCode = 500;
                    reply = "<s:Fault><faultcode xmlns:c=\"" + RP + "\">c:" + fault.Code + "</faultcode><faultstring>"
                        + System.Security.SecurityElement.Escape(fault.Message) + "</faultstring></s:Fault>";
                }
                Console.WriteLine("{0} {1}", port, action);
                byte[] bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"" + SoapNamespace + "\"><s:Body>" + reply + "</s:Body></s:Envelope>");
                response.ContentType = "text/xml; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                response.StatusCode = 400;
            }
            finally
            {
                response.Close();
            }
        }

        private static string Empty(string wrapper, string ns)
        {
            return "<w:" + wrapper + " xmlns:w=\"" + ns + "\"/>";
        }

        private static string Wrap(string wrapper, string ns, string content)
        {
            return "<w:" + wrapper + " xmlns:w=\"" + ns + "\">" + content + "</w:" + wrapper + ">";
        }

        private static string Child(XmlElement parent, string name)
        {
            XmlElement child = parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == name);
            if (child == null)
            {
                throw new ControllerFault("InvalidParameter", "Missing " + name);
            }
            return child.InnerText;
        }

        private string Dispatch(int port, string action, XmlElement body)
        {
            bool config = port == Controller.ConfigPort, status = port == Controller.StatusPort;
            bool resourceProperties = port != Controller.PlayerPort;
            switch (action)
            {
                case RPAction + "GetResourcePropertyDocument" when resourceProperties:
                    return Wrap("GetResourcePropertyDocumentResponse", RP, controller.Document(port).OuterXml);
                case RPAction + "GetResourcePropertySchema" when config || status:
                    return Wrap("GetResourcePropertySchemaResponse", RP, controller.Schema(port).OuterXml);
                case RPAction + "PutResourcePropertyDocument" when config:
                    XmlElement document = body.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                    if (document == null)
                    {
                        throw new ControllerFault("InvalidData", "No document");
                    }
                    controller.PutDocument(document);
                    return Empty("PutResourcePropertyDocumentResponse", RP);
                case RPAction + "ResetController" when config:
                    controller.Reset();
                    return Empty("ResetPlayerResponse", RP);
                case RPAction + "Install" when config:
                    controller.Install(Child(body, "type"), Child(body, "uniqueFilename"), uint.Parse(Child(body, "CRC32")), XmlConvert.ToBoolean(Child(body, "deleteFile")));
                    return Empty("InstallResponse", RP);
                case RPAction + "SetResourceProperties" when status:
                    controller.SetProperties(body.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Update")
                        .SelectMany(u => u.ChildNodes.OfType<XmlElement>()).ToArray());
                    return Empty("SetResourcePropertiesResponse", RP);
                case RPAction + "ResetControllerMemory" when status:
                    controller.ResetMemory();
                    return Empty("ResetMemoryResponse", RP);
                case RPAction + "QueryResourceProperties" when port == Controller.DiagnosticsPort:
                    return Wrap("QueryResourcePropertiesResponse", RP, string.Concat(controller.Query(body.InnerText).Select(n => n.OuterXml)));
                case PlayerAction + "StartTestMode" when port == Controller.PlayerPort:
                    controller.StartTestMode(Child(body, "pattern"));
                    return Empty("StartTestModeResponse", PlayerControl);
                case PlayerAction + "StopTestMode" when port == Controller.PlayerPort:
                    controller.StopTestMode();
                    return Empty("StopTestModeResponse", PlayerControl);
                case PlayerAction + "GetCurrentFrame" when port == Controller.PlayerPort:
                    return Wrap("GetCurrentFrameResponse", PlayerControl, "<w:GetCurrentFrameResult>0</w:GetCurrentFrameResult>");
                default:
                    throw new ControllerFault("MethodNotSupported", action + " is not served on port " + port);
            }
        }
    }
}
