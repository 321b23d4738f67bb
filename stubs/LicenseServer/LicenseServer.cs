// Stand-in for the licence server that the desktop application activates against (its licence web
// service, CommonLicenseServer/Service.asmx, and the offline activation page), which cannot be had.
// It refuses every request: a SOAP call is answered with a SOAP fault naming the refused method, and
// the offline activation page with 403 and no activation data. It issues no licence of any kind.
// Usage: LicenseServer.exe [port]; the defaults come from LicenseServer.exe.config.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace LicenseServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"];
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + ConfigurationManager.AppSettings["Address"] + ":" + port + "/");
            listener.Start();
            Console.WriteLine("Licence server stand-in listening on port " + port + "; it refuses every activation.");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        static void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            string text;
            if (request.HttpMethod == "POST")
            {
                // SOAP 1.1 names the operation in the SOAPAction header ("http://tempuri.org/ActivateLicense").
                string action = (request.Headers["SOAPAction"] ?? "").Trim('"');
                string method = action.Substring(action.LastIndexOf('/') + 1);
                Console.WriteLine("Refused " + method + " (" + body.Length + " bytes)");
                text = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                    + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                    + "<faultcode>soap:Server</faultcode><faultstring>"
                    + SecurityElement.Escape(method + " refused: this licence server stand-in accepts no serial number and activates no licence.")
                    + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                context.Response.StatusCode = 500;
                context.Response.ContentType = "text/xml; charset=utf-8";
            }
            else
            {
                Console.WriteLine("Refused " + request.HttpMethod + " " + request.RawUrl);
                text = "<html><body><p>Offline activation refused: this licence server stand-in issues no activation data.</p></body></html>";
                context.Response.StatusCode = 403;
                context.Response.ContentType = "text/html; charset=utf-8";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
