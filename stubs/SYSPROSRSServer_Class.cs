// Stand-in for the report-server client (SYSPROSRSServer), which can't be had here.
// It requests the address it is given and says whether it answered.
using System.Net;

namespace SYSPROSRSServer
{
    public class SYSPROSRSServer_Class
    {
        public string InitializeService(string serverAddress, string parameter)
        {
            try
            {
                WebRequest.Create(serverAddress).GetResponse().Close();
                return "";
            }
            catch (WebException ex)
            {
                return "ERROR: " + ex.Message;
            }
        }
    }
}
