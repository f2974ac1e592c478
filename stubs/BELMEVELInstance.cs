// Stand-in for the ERP host's client library (BELMEVELInstanceLibrary), which can't be had here.
// It keeps what it is given and answers a business-object query from the files kept under the
// BaseDirectory it was created with: <BaseDirectory>/<business object>/<the query's FileName>.
using System;
using System.IO;
using System.Xml;

namespace BELMEVELInstanceLibrary
{
    public class BELMEVELInstance
    {
        private readonly string baseDirectory;

        public BELMEVELInstance(string baseDir, string impwrkIni, string impactIni, string port, string ipAddress, string servParameters)
        {
            baseDirectory = baseDir;
        }

        public void SetOperatorDetails(string operatorName, string loginName, string password, string companyId, string companyPassword, string applicationName, string applicationId)
        {
        }

        public string CallBusinessObjectQuery(string businessObject, string xmlIn, string companyCode)
        {
            XmlDocument query = new XmlDocument();
            query.LoadXml(xmlIn);
            string fileName = query.SelectSingleNode("//FileName").InnerText;
            return File.ReadAllText(Path.Combine(baseDirectory, businessObject, fileName));
        }

        public string GetTranslatedMessage(string messageNumber, string argument)
        {
            if (messageNumber == "450052")
                return string.Format("450052: The workflow services settings of company {0} could not be read.", argument);
            return string.Format("{0}: {1}", messageNumber, argument);
        }

        public void DisposeBELMEVELInstance()
        {
        }
    }
}
