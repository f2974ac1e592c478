/*
 * A Windows Forms user control that shows only a banner picture and otherwise offers public
 * string-in, string-out operations to its host. EncryptString and DecryptString, and their
 * hex-encoding VBScript twins, run 3DES XML Encryption with the fixed BELMEVELKeys key and IV, and
 * pass only the base64 CipherValue text between them. SWSRestAddress reads a credentials XML file
 * and queries company settings through a BELMEVELInstance. It decrypts those settings with
 * DecryptString and returns a slash-terminated REST base address, the form the SWS methods take as
 * BaseAddress. The SWS methods send HTTP GETs for workflows, operations and parameter names, or
 * turn parameter names into a REST address or VBScript text; the remaining methods probe
 * geocoding, SRS, HRM API and HRM database endpoints. Most public methods catch exceptions and
 * return the error as XML text, either through the shared Message format or through their own
 * Successfull and Message elements.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.IO;
using System.Text;
using System.Net;

using System.ServiceModel;

namespace SOLTENIA
{
    public class BELMEVEL : UserControl
    {
		#region "Constructors"
		public BELMEVEL() {
			InitializeComponent();
        }
        #endregion "Constructors"


        #region "Protected Variables"
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Composite format for the error results of the encrypt, decrypt and SWSRestAddress
        /// methods: {0} receives the method name and {1} the error text.
        /// SWSConfigurationRestAddress relies on this shape, because it looks for
        /// /BELMEVELClass/ErrorMessage in whatever DecryptString returns. Changing the element
        /// names therefore breaks that check.
        /// </summary>
        private string Message = @"<BELMEVELClass><MethodName>{0}</MethodName><ErrorMessage>{1}</ErrorMessage></BELMEVELClass>";
        #endregion

        #region "Public Functions"

        /// <summary>
        /// Wraps SourceString in a CDATA section under a BelmevelSecrets root and encrypts that
        /// whole element with 3DES. It returns only the base64 text of the resulting CipherValue.
        /// For example, "abc" becomes the document
        /// &lt;BelmevelSecrets&gt;&lt;![CDATA[abc]]&gt;&lt;/BelmevelSecrets&gt;, and the method
        /// returns the cipher text of that element. DecryptString rebuilds the envelope around this
        /// text to reverse the process.
        /// </summary>
        public string EncryptString(string SourceString, string KeyCode) {
            XmlDocument Doc = new XmlDocument();
            Doc.PreserveWhitespace = true;
            // This runs before the try block, so an XmlException from LoadXml reaches the caller
            // instead of being returned as Message XML.
            Doc.LoadXml(string.Format("<BelmevelSecrets><![CDATA[{0}]]></BelmevelSecrets>", SourceString));
            // A new provider starts with a random key and IV, which are replaced just below so
            // that every call encrypts with the same material that DecryptString uses.
            TripleDESCryptoServiceProvider algorithm = new TripleDESCryptoServiceProvider(); 

		    try 
            {
			    if (SourceString != null || SourceString == "")
                {
				    // TripleDES accepts a 16 or 24 byte key and an 8 byte IV, its block size;
				    // SYSDESKey and SYSDESIV have those lengths. A different key or IV here would
				    // make the output unreadable by DecryptString.
				    algorithm.Key = BELMEVELKeys.SYSDESKey;
				    algorithm.IV = BELMEVELKeys.SYSDESIV; 
				    TrippleDESDocumentEncryption tdde = new TrippleDESDocumentEncryption (Doc, algorithm);
                    // Encrypts the first element named BelmevelSecrets, which is the document
                    // root. Because the whole element is encrypted, decryption restores the tags
                    // as well as the text.
                    tdde.Encrypt("BelmevelSecrets");
                    // After Encrypt the root has been replaced by an EncryptedData element. Its
                    // CipherValue holds the cipher bytes as base64 text.
                    XmlNodeList cipherValues = tdde.DocValue.GetElementsByTagName("CipherValue");                    
                    // Only the CipherValue text is returned, which drops the EncryptedData,
                    // EncryptionMethod and CipherData wrapper that DecryptString and
                    // DecryptVBScript recreate.
                    return cipherValues.Item(0).InnerXml;
			    }
                else
                    return string.Format(Message, "EncryptString", "No Source String Provided");
		    }
		    catch(Exception ex)
            {
                // Any failure becomes the Message XML tagged EncryptString. Callers have to
                // inspect the returned text for a BELMEVELClass root instead of catching an
                // exception.
                return string.Format(Message, "EncryptString", ex.Message);
		    }
		    finally
            {
			    Doc = null;
			    algorithm = null;
		    }
        }

        /// <summary>
        /// Reverses EncryptString. It places the base64 text into a rebuilt EncryptedData envelope
        /// and decrypts it with the same fixed key and IV, which puts the original BelmevelSecrets
        /// element back in place, and then returns that element's text. Round trip:
        /// EncryptString("abc") followed by DecryptString on the result gives "abc". Failures,
        /// including text that is not valid base64 or was encrypted with other material, return
        /// Message XML tagged DecryptString.
        /// </summary>
        public string DecryptString(string SourceString, string KeyCode) {
            string Decrypt = string.Empty;

			StringBuilder xmlHeader = new StringBuilder();
			XmlDocument Doc = new XmlDocument();
			
			try 
            {
				if (SourceString!= null)
                {
                    
                    // The envelope matches what TrippleDESDocumentEncryption.Encrypt produces: an
                    // Element type, a tripledes-cbc method, and CipherData holding the
                    // CipherValue. EncryptedData.LoadXml in Decrypt needs the CipherData part to
                    // find the bytes.
                    xmlHeader.Append("<EncryptedData Type='http://www.w3.org/2001/04/xmlenc#Element' xmlns='http://www.w3.org/2001/04/xmlenc#'>");
                    xmlHeader.Append("<EncryptionMethod Algorithm='http://www.w3.org/2001/04/xmlenc#tripledes-cbc' />");
                    xmlHeader.Append("<CipherData><CipherValue>{0}</CipherValue></CipherData></EncryptedData>");
					Doc.PreserveWhitespace = true;

					// SourceString is placed as the format argument, so braces inside it are not
					// treated as placeholders. Base64 text contains no characters that need XML
					// escaping.
					Doc.LoadXml (string.Format(xmlHeader.ToString(), SourceString));
					TripleDESCryptoServiceProvider algorithm = new TripleDESCryptoServiceProvider(); 
					algorithm.Key = BELMEVELKeys.SYSDESKey;
					algorithm.IV = BELMEVELKeys.SYSDESIV; 

					TrippleDESDocumentEncryption tdde = new TrippleDESDocumentEncryption (Doc, algorithm);
					tdde.Decrypt();
					// Clears the algorithm's key material after decryption. The plaintext is
					// already in the document, so nothing further needs the algorithm.
					tdde.Clear();

                    // A relative path from the document node, so this matches only a root element
                    // named BelmevelSecrets. Any other decrypted root yields null, and the next
                    // line throws into the catch.
                    XmlNode xmlNode = tdde.DocValue.SelectSingleNode("BelmevelSecrets");
                    Decrypt = xmlNode.InnerText;
                    
					return Decrypt;
					
				}
				else
                    return string.Format(Message, "DecryptString", "No Source String Provided");
			}
			catch(Exception ex)
            {
				return string.Format(Message, "DecryptString", ex.Message);
			}
			finally
            {
				xmlHeader = null;
				Doc = null;
			}
        }

        /// <summary>
        /// Loads the credentials XML from the path in BELMEVELCredentials and opens a
        /// BELMEVELInstance with its values. It returns the company's SWS REST base address from
        /// SWSConfigurationRestAddress. Every listed node must exist, because GetXmlNodeInnerText
        /// throws when one is missing. Any failure is returned as Message XML tagged
        /// SWSRestAddress.
        /// </summary>
        public string SWSRestAddress(string BELMEVELCredentials, string Parameter1)
        {
            BELMEVELInstanceLibrary.BELMEVELInstance objBelmevelMainInstance = null;
            XmlDocument xmlConnectionDoc = null;
            try
            {               
                xmlConnectionDoc = new XmlDocument();
                // XmlDocument.Load treats the string as a path or URI, not as XML text.
                xmlConnectionDoc.Load(BELMEVELCredentials);

                //Get the BELMEVEL connection Operator and network user name.
                string operatorName = this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/OperatorCode");
                string loginName = this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/NetworkUserName");

                //Get the BELMEVEL connection Company.
                string companyID = this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/CompanyId");

                string baseDir = this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/BaseDirectory");
                // bool.Parse accepts only true or false in any letter case, optionally padded with
                // spaces. A value such as 1 or yes throws a FormatException, which ends up in the
                // Message result.
                bool isClientServer = bool.Parse(this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/ClientServer"));
                string servParameters = this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/ServParameter");
                string ipAddress = this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/IpAddress");
                string port = this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/Port");
                string impactIni = this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/ImpactIni");
                string impwrkIni = this.GetXmlNodeInnerText(xmlConnectionDoc, "//BELMEVEL/ImpwrkIni");

                // The constructor takes its arguments in its own order (base directory, ImpwrkIni,
                // ImpactIni, port, IP address, service parameters), which differs from the order
                // in which the values are read above. Keep the two aligned when editing.
                objBelmevelMainInstance = new BELMEVELInstanceLibrary.BELMEVELInstance(baseDir, impwrkIni, impactIni, port, ipAddress, servParameters);

                // The instance receives the operator, login name and company here, before
                // SWSConfigurationRestAddress runs its query through it.
                objBelmevelMainInstance.SetOperatorDetails(operatorName, loginName, "" /*password*/ , companyID, "", "BELMEVEL Workflow Services", "APPLICATION_ID_PLACEHOLDER");

                // The company id gets a Company_ prefix, so id A becomes Company_A.
                // SWSConfigurationRestAddress removes the prefix again when it builds its error
                // text.
                return this.SWSConfigurationRestAddress(objBelmevelMainInstance, "Company_" + companyID);


            }
            catch (Exception err)
            {
                return string.Format(Message, "SWSRestAddress", err.Message);

            }
            finally
            {
                // Runs on success and on failure, so the credentials file is removed after every
                // call. A second call with the same path fails at Load and returns Message XML.
                if (File.Exists(BELMEVELCredentials))
                    File.Delete(BELMEVELCredentials);

                // The instance is null when reading the file or constructing the instance failed,
                // and in that case there is nothing to dispose.
                if (objBelmevelMainInstance != null)
                    objBelmevelMainInstance.DisposeBELMEVELInstance();
            }
        }

        /// <summary>
        /// Sends a GET to {BaseAddress}{CompanyCode}/GetWorkflowsOperations and wraps the outcome
        /// in a GetSWSWorkflowsOperations element. When IsError is false, the server's Message text
        /// is copied in as markup, followed by Successfull true. When IsError is true, the result
        /// carries Successfull false and the server's message.
        /// </summary>
        public string SWSWorkflowsOperations(string BaseAddress, string CompanyCode)
        {
            StringBuilder xmlStringBuilder = null;

            try
            {
                xmlStringBuilder = new StringBuilder("<GetSWSWorkflowsOperations>");
                // Normalises the base so that path segments join correctly. For example, X becomes
                // X/ and CompanyCode Company_A gives X/Company_A/GetWorkflowsOperations, while a
                // base that already ends in a slash is left as it is.
                if (!BaseAddress.EndsWith("/"))
                    BaseAddress += "/";

                //Request the workflows and their operations of the company from the SWS server instance referenced through BaseAddress.
                WebRequest webReq = WebRequest.Create(BaseAddress + CompanyCode + "/GetWorkflowsOperations");
                webReq.Method = "GET";
                WebResponse webResp = webReq.GetResponse();
                Stream resultStream = webResp.GetResponseStream();
                // Decodes the body with Encoding.Default, not with a charset taken from the
                // response headers.
                StreamReader sr = new StreamReader(resultStream, Encoding.Default);
                XmlDocument OutputDoc = new XmlDocument();
                string responseText = sr.ReadToEnd();
                // The whole body has already been read into responseText, so closing the response
                // here does not affect the parsing that follows.
                webResp.Close();
                OutputDoc.LoadXml(responseText);

                //Define xml name space to search nodes.
                XmlNamespaceManager nameSpace = new XmlNamespaceManager(OutputDoc.NameTable);
                // The prefixes exist only for the XPath queries below and do not need to match
                // prefixes in the response. NSItem selects the host library's output elements, and
                // WFItem selects the serialized array items, which are string elements.
                nameSpace.AddNamespace("NSItem", "http://xsd.belmevel.com/BELMEVELHostLibrary");
                nameSpace.AddNamespace("WFItem", "http://schemas.microsoft.com/2003/10/Serialization/Arrays");


                // A BELMEVELOutput with an IsError child is the single-result response shape. This
                // method reads its Message as the payload when IsError is false.
                if (OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace) != null)
                {
                    // The text is lowered before parsing, although bool.Parse ignores case anyway.
                    // Text other than true or false throws into the catch.
                    bool isError = bool.Parse(OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace).InnerText.ToLower());
                    if (isError == false)
                    {
                        XmlNode xmlNode = OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:Message", nameSpace);
                        if (xmlNode != null)
                        {
                            //We can't format the xml message string as xpath while extracting the node! We need to validate that the string is valid xml.
                            string xmlCombineValues = xmlNode.InnerText;
                            // InnerText decodes entities, so XML that the server sent as escaped
                            // text is appended as real child markup. It has to be well formed for
                            // the returned string to parse.
                            xmlStringBuilder.Append(xmlCombineValues);
                        }
                        else
                            xmlStringBuilder.Append("<![CDATA[No workflows found at " + BaseAddress + " for Company " + CompanyCode + ".]]>");
                        xmlStringBuilder.Append("<Successfull>" + "true" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + "List retieved successfully" + "</Message>");
                    }
                    else
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:Message", nameSpace).InnerText + "</Message>");
                    }

                }

            }
            catch (System.Exception ex)
            {
                // Anything already appended before the exception stays in front of these status
                // elements.
                xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                xmlStringBuilder.Append("<Message>" + ex.Message + "</Message>");
            }
            finally
            {
                // Runs on every path, including the catch, so the wrapper element is always
                // closed.
                xmlStringBuilder.Append("</GetSWSWorkflowsOperations>");
            }

            return xmlStringBuilder.ToString();
        }

        /// <summary>
        /// Sends a GET to {BaseAddress}{CompanyCode}/GetAllWorkflows and returns each workflow name
        /// in its own SWSWorkflow CDATA element, followed by Successfull and Message. With
        /// workflows WF1 and WF2 the result is a GetSWSWorkflows element holding two SWSWorkflow
        /// elements, then Successfull true.
        /// </summary>
        public string SWSWorkflows(string BaseAddress, string CompanyCode)
        {
            StringBuilder xmlStringBuilder = null;

            try
            {
                xmlStringBuilder = new StringBuilder("<GetSWSWorkflows>");
                if (!BaseAddress.EndsWith("/"))
                    BaseAddress += "/";

                //Request all workflows of the company from the SWS server instance referenced through BaseAddress.
                WebRequest webReq = WebRequest.Create(BaseAddress + CompanyCode + "/GetAllWorkflows");
                webReq.Method = "GET";
                WebResponse webResp = webReq.GetResponse();
                Stream resultStream = webResp.GetResponseStream();
                StreamReader sr = new StreamReader(resultStream, Encoding.Default);
                XmlDocument OutputDoc = new XmlDocument();
                string responseText = sr.ReadToEnd();
                webResp.Close();
                OutputDoc.LoadXml(responseText);

                //Define xml name space to search nodes.
                XmlNamespaceManager nameSpace = new XmlNamespaceManager(OutputDoc.NameTable);
                nameSpace.AddNamespace("NSItem", "http://xsd.belmevel.com/BELMEVELHostLibrary");
                nameSpace.AddNamespace("WFItem", "http://schemas.microsoft.com/2003/10/Serialization/Arrays");


                // The presence of IsError marks a BELMEVELOutput response, which is handled here
                // as an error report. The list path runs only when IsError is absent.
                if (OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace) != null)
                {
                    bool isError = bool.Parse(OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace).InnerText.ToLower());
                    if (isError == true)
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:Message", nameSpace).InnerText + "</Message>");
                    }
                }
                else
                {
                    //Extract the list of workflows from the XML retured from BELMEVEL.
                    XmlNodeList listWorkflows = OutputDoc.SelectNodes("//NSItem:BELMEVELListOutput/NSItem:ListOutput/WFItem:string", nameSpace);
                    // An empty list still produces one SWSWorkflow element, holding a No workflows
                    // found at text. SWSWorkflowOperations recognises that prefix and skips its
                    // request.
                    if (listWorkflows.Count > 0)
                    {
                        foreach (XmlNode node in listWorkflows)
                            xmlStringBuilder.Append(string.Format("<SWSWorkflow><![CDATA[{0}]]></SWSWorkflow>", node.InnerText));
                    }
                    else
                    {
                        // BaseAddress already ends with a slash at this point, so the text shows
                        // the normalised address.
                        xmlStringBuilder.Append(string.Format("<SWSWorkflow><![CDATA[No workflows found at {0} for Company {1}.]]></SWSWorkflow>", BaseAddress, CompanyCode));
                    }

                    xmlStringBuilder.Append("<Successfull>" + "true" + "</Successfull>");
                    xmlStringBuilder.Append("<Message>" + "List retieved successfully" + "</Message>");
                }

            }
            catch (System.Exception ex)
            {
                xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                xmlStringBuilder.Append("<Message>" + ex.Message + "</Message>");
            }
            finally
            {
                xmlStringBuilder.Append("</GetSWSWorkflows>");
            }

            return xmlStringBuilder.ToString();
        }

        /// <summary>
        /// Sends a GET to {BaseAddress}{WorkflowName}/GetWorkflowOperations and returns each
        /// operation name in a SWSWorkflowOperation CDATA element. Here the workflow name, not a
        /// company code, forms the path segment.
        /// </summary>
        public string SWSWorkflowOperations(string BaseAddress, string WorkflowName)
        {
            StringBuilder xmlStringBuilder = null;

            try
            {
                // When WorkflowName is the placeholder text produced by SWSWorkflows, the check
                // below skips the request. The result is then just the opening and closing tags,
                // with no Successfull element. A null WorkflowName throws at StartsWith and is
                // reported through the catch.
                xmlStringBuilder = new StringBuilder("<GetSWSWorkflowOperations>");
                if (!BaseAddress.EndsWith("/"))
                    BaseAddress += "/";

                //The workflow name could be the message "No workflows found at ..." if there are no matching workflows.
                //If this is the case, skip querying for the operations.
                if (!WorkflowName.StartsWith("No workflows found at"))
                {
                    //Request the operations of the workflow from the SWS server instance referenced through BaseAddress.
                    WebRequest webReq = WebRequest.Create(BaseAddress + WorkflowName + "/GetWorkflowOperations");
                    webReq.Method = "GET";
                    WebResponse webResp = webReq.GetResponse();
                    Stream resultStream = webResp.GetResponseStream();
                    StreamReader sr = new StreamReader(resultStream, Encoding.Default);
                    XmlDocument OutputDoc = new XmlDocument();
                    string responseText = sr.ReadToEnd();
                    webResp.Close();
                    OutputDoc.LoadXml(responseText);

                    //Define xml name space to search nodes.
                    XmlNamespaceManager nameSpace = new XmlNamespaceManager(OutputDoc.NameTable);
                    nameSpace.AddNamespace("NSItem", "http://xsd.belmevel.com/BELMEVELHostLibrary");
                    nameSpace.AddNamespace("WFItem", "http://schemas.microsoft.com/2003/10/Serialization/Arrays");

                    // As in SWSWorkflows, a response containing IsError is treated as an error
                    // report, and names are read only from a BELMEVELListOutput.
                    if (OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace) != null)
                    {
                        bool isError = bool.Parse(OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace).InnerText.ToLower());
                        if (isError == true)
                        {
                            xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                            xmlStringBuilder.Append("<Message>" + OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:Message", nameSpace).InnerText + "</Message>");
                        }
                    }
                    else
                    {
                        //Extract the list of operations from the XML retured from BELMEVEL.
                        XmlNodeList listOperations = OutputDoc.SelectNodes("//NSItem:BELMEVELListOutput/NSItem:ListOutput/WFItem:string", nameSpace);
                        if (listOperations.Count > 0)
                        {
                            foreach (XmlNode node in listOperations)
                                xmlStringBuilder.Append(string.Format("<SWSWorkflowOperation><![CDATA[{0}]]></SWSWorkflowOperation>", node.InnerText));
                        }
                        else
                            xmlStringBuilder.Append(string.Format("<SWSWorkflowOperations><![CDATA[No operations found for workflow {0}.]]></SWSWorkflowOperations>", WorkflowName));

                        xmlStringBuilder.Append("<Successfull>" + "true" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + "List retieved successfully" + "</Message>");
                    }
                }

            }
            catch (System.Exception ex)
            {
                xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                xmlStringBuilder.Append("<Message>" + ex.Message + "</Message>");
            }
            finally
            {
                xmlStringBuilder.Append("</GetSWSWorkflowOperations>");
            }

            return xmlStringBuilder.ToString();
        }

        /// <summary>
        /// Sends a GET to {BaseAddress}{OperationName}/GetParameters and returns each parameter
        /// name in a SWSOperationParameter CDATA element. An empty list gives one element of the
        /// same name holding a No parameters found text, and Successfull is still true.
        /// </summary>
        public string SWSOperationParameters(string BaseAddress, string OperationName)
        {
            StringBuilder xmlStringBuilder = null;

            try
            {
                xmlStringBuilder = new StringBuilder("<GetSWSOperationParameters>");
                if (!BaseAddress.EndsWith("/"))
                    BaseAddress += "/";

                //Request the xml output from BELMEVEL.
                WebRequest webReq = WebRequest.Create(BaseAddress + OperationName + "/GetParameters");
                webReq.Method = "GET";
                WebResponse webResp = webReq.GetResponse();
                Stream resultStream = webResp.GetResponseStream();
                StreamReader sr = new StreamReader(resultStream, Encoding.Default);
                XmlDocument OutputDoc = new XmlDocument();
                string responseText = sr.ReadToEnd();
                webResp.Close();
                OutputDoc.LoadXml(responseText);

                //Define xml name space to search nodes.
                XmlNamespaceManager nameSpace = new XmlNamespaceManager(OutputDoc.NameTable);
                nameSpace.AddNamespace("NSItem", "http://xsd.belmevel.com/BELMEVELHostLibrary");
                nameSpace.AddNamespace("WFItem", "http://schemas.microsoft.com/2003/10/Serialization/Arrays");

                // A response carrying IsError is read as an error report. The parameter list is
                // read only from a BELMEVELListOutput.
                if (OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace) != null)
                {
                    bool isError = bool.Parse(OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace).InnerText.ToLower());
                    if (isError == true)
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:Message", nameSpace).InnerText + "</Message>");
                    }
                }
                else
                {
                    //Extract the list of parameters from the XML retured from BELMEVEL.
                    XmlNodeList listParameters = OutputDoc.SelectNodes("//NSItem:BELMEVELListOutput/NSItem:ListOutput/WFItem:string", nameSpace);
                    if (listParameters.Count > 0)
                    {
                        foreach (XmlNode node in listParameters)
                            xmlStringBuilder.Append(string.Format("<SWSOperationParameter><![CDATA[{0}]]></SWSOperationParameter>", node.InnerText));
                    }
                    else
                        xmlStringBuilder.Append(string.Format("<SWSOperationParameter><![CDATA[No parameters found for operation {0}.]]></SWSOperationParameter>", OperationName));


                    xmlStringBuilder.Append("<Successfull>" + "true" + "</Successfull>");
                    xmlStringBuilder.Append("<Message>" + "List retieved successfully" + "</Message>");
                }

            }
            catch (System.Exception ex)
            {
                xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                xmlStringBuilder.Append("<Message>" + ex.Message + "</Message>");
            }
            finally
            {
                xmlStringBuilder.Append("</GetSWSOperationParameters>");
            }

            return xmlStringBuilder.ToString();
        }

        /// <summary>
        /// Fetches the operation's parameter names the same way SWSOperationParameters does and
        /// turns them into one REST address template. Unlike the listing methods, an empty list is
        /// reported as Successfull false, because no address can be built from it.
        /// </summary>
        public string GenerateRESTAddress(string BaseAddress, string OperationName)
        {
            StringBuilder xmlStringBuilder = null;

            try
            {
                xmlStringBuilder = new StringBuilder("<GenerateRESTAddress>");
                if (!BaseAddress.EndsWith("/"))
                    BaseAddress += "/";

                //Request the xml output from BELMEVEL.
                WebRequest webReq = WebRequest.Create(BaseAddress + OperationName + "/GetParameters");
                webReq.Method = "GET";
                WebResponse webResp = webReq.GetResponse();
                Stream resultStream = webResp.GetResponseStream();
                StreamReader sr = new StreamReader(resultStream, Encoding.Default);
                XmlDocument OutputDoc = new XmlDocument();
                string responseText = sr.ReadToEnd();
                webResp.Close();
                OutputDoc.LoadXml(responseText);

                //Define xml name space to search nodes.
                XmlNamespaceManager nameSpace = new XmlNamespaceManager(OutputDoc.NameTable);
                nameSpace.AddNamespace("NSItem", "http://xsd.belmevel.com/BELMEVELHostLibrary");
                nameSpace.AddNamespace("WFItem", "http://schemas.microsoft.com/2003/10/Serialization/Arrays");

                if (OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace) != null)
                {
                    bool isError = bool.Parse(OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace).InnerText.ToLower());
                    if (isError == true)
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:Message", nameSpace).InnerText + "</Message>");
                    }
                }
                else
                {
                    //Extract the list of parameters from the XML retured from BELMEVEL.
                    XmlNodeList listParameters = OutputDoc.SelectNodes("//NSItem:BELMEVELListOutput/NSItem:ListOutput/WFItem:string", nameSpace);
                    if (listParameters.Count > 0)
                    {
                        //Create a list of parmas names
                        List<string> Parameters = new List<string>();
                        // The names are gathered in response order, and that order fixes the order
                        // of the elements in the generated query.
                        foreach (XmlNode node in listParameters)
                            Parameters.Add(node.InnerText);

                        //Build the rest address. The base address is formatted to {base address}/{operation name}
                        xmlStringBuilder.Append(string.Format("<RESTAddress><![CDATA[{0}]]></RESTAddress>", GetRESTAddress(BaseAddress + OperationName, Parameters.ToArray())));

                        // The address itself has already been appended inside CDATA, since the
                        // Variables markup in it contains angle brackets. For base X/, operation
                        // Op and parameters A and B, it reads
                        // X/Op?Parameters=<Variables><A>{A}</A><B>{B}</B></Variables>.
                        xmlStringBuilder.Append("<Successfull>" + "true" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + "REST Address created successfully" + "</Message>");
                    }
                    else
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append(string.Format("<Message><![CDATA[Unable to build REST Address. No parameters found for operation {0}.]]></Message>", OperationName));
                    }
                }
            }
            catch (System.Exception ex)
            {
                xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                xmlStringBuilder.Append("<Message>" + ex.Message + "</Message>");
            }
            finally
            {
                xmlStringBuilder.Append("</GenerateRESTAddress>");
            }

            return xmlStringBuilder.ToString();
        }

        /// <summary>
        /// Same request and checks as GenerateRESTAddress, but the parameter names are passed to
        /// GetVBScript. The generated script text is returned inside a VBScript CDATA element.
        /// </summary>
        public string GenerateVBScript(string BaseAddress, string OperationName)
        {
            StringBuilder xmlStringBuilder = null;

            try
            {
                xmlStringBuilder = new StringBuilder("<GenerateVBScript>");
                if (!BaseAddress.EndsWith("/"))
                    BaseAddress += "/";

                //Request the xml output from BELMEVEL.
                WebRequest webReq = WebRequest.Create(BaseAddress + OperationName + "/GetParameters");
                webReq.Method = "GET";
                WebResponse webResp = webReq.GetResponse();
                Stream resultStream = webResp.GetResponseStream();
                StreamReader sr = new StreamReader(resultStream, Encoding.Default);
                XmlDocument OutputDoc = new XmlDocument();
                string responseText = sr.ReadToEnd();
                webResp.Close();
                OutputDoc.LoadXml(responseText);

                //Define xml name space to search nodes.
                XmlNamespaceManager nameSpace = new XmlNamespaceManager(OutputDoc.NameTable);
                nameSpace.AddNamespace("NSItem", "http://xsd.belmevel.com/BELMEVELHostLibrary");
                nameSpace.AddNamespace("WFItem", "http://schemas.microsoft.com/2003/10/Serialization/Arrays");

                if (OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace) != null)
                {
                    bool isError = bool.Parse(OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace).InnerText.ToLower());
                    if (isError == true)
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:Message", nameSpace).InnerText + "</Message>");
                    }
                }
                else
                {
                    //Extract the list of parameters from the XML retured from BELMEVEL.
                    XmlNodeList listParameters = OutputDoc.SelectNodes("//NSItem:BELMEVELListOutput/NSItem:ListOutput/WFItem:string", nameSpace);
                    if (listParameters.Count > 0)
                    {
                        //Create a list of parmas names
                        List<string> Parameters = new List<string>();
                        // The names are kept in response order, so the script concatenates the
                        // parameter elements in that order.
                        foreach (XmlNode node in listParameters)
                            Parameters.Add(node.InnerText);

                        //Build the VBScript. The base address is formatted to {base address}/{operation name}
                        xmlStringBuilder.Append(string.Format("<VBScript><![CDATA[{0}]]></VBScript>", GetVBScript(BaseAddress + OperationName, Parameters.ToArray())));

                        xmlStringBuilder.Append("<Successfull>" + "true" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + "REST Address created successfully" + "</Message>");
                    }
                    else
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append(string.Format("<Message><![CDATA[Unable to build VBScript. No parameters found for operation {0}.]]></Message>", OperationName));
                    }
                }
            }
            catch (System.Exception ex)
            {
                xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                xmlStringBuilder.Append("<Message>" + ex.Message + "</Message>");
            }
            finally
            {
                xmlStringBuilder.Append("</GenerateVBScript>");
            }

            return xmlStringBuilder.ToString();
        }

        /// <summary>
        /// Same request and checks as GenerateVBScript, but the script comes from
        /// GetSYSPROVBScript, which hands the address and parameters to a CallWorkflow call.
        /// </summary>
        public string GenerateSYSPROVBScript(string BaseAddress, string OperationName)
        {
            StringBuilder xmlStringBuilder = null;

            try
            {
                // Uses the same GenerateVBScript root and VBScript element names as
                // GenerateVBScript, so both results are read the same way and cannot be told apart
                // by their root.
                xmlStringBuilder = new StringBuilder("<GenerateVBScript>");
                if (!BaseAddress.EndsWith("/"))
                    BaseAddress += "/";

                //Request the xml output from BELMEVEL.
                WebRequest webReq = WebRequest.Create(BaseAddress + OperationName + "/GetParameters");
                webReq.Method = "GET";
                WebResponse webResp = webReq.GetResponse();
                Stream resultStream = webResp.GetResponseStream();
                StreamReader sr = new StreamReader(resultStream, Encoding.Default);
                XmlDocument OutputDoc = new XmlDocument();
                string responseText = sr.ReadToEnd();
                webResp.Close();
                OutputDoc.LoadXml(responseText);

                //Define xml name space to search nodes.
                XmlNamespaceManager nameSpace = new XmlNamespaceManager(OutputDoc.NameTable);
                nameSpace.AddNamespace("NSItem", "http://xsd.belmevel.com/BELMEVELHostLibrary");
                nameSpace.AddNamespace("WFItem", "http://schemas.microsoft.com/2003/10/Serialization/Arrays");

                if (OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace) != null)
                {
                    bool isError = bool.Parse(OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace).InnerText.ToLower());
                    if (isError == true)
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:Message", nameSpace).InnerText + "</Message>");
                    }
                }
                else
                {
                    //Extract the list of parameters from the XML retured from BELMEVEL.
                    XmlNodeList listParameters = OutputDoc.SelectNodes("//NSItem:BELMEVELListOutput/NSItem:ListOutput/WFItem:string", nameSpace);
                    if (listParameters.Count > 0)
                    {
                        //Create a list of parmas names
                        List<string> Parameters = new List<string>();
                        foreach (XmlNode node in listParameters)
                            Parameters.Add(node.InnerText);

                        //Build the VBScript. The base address is formatted to {base address}/{operation name}
                        xmlStringBuilder.Append(string.Format("<VBScript><![CDATA[{0}]]></VBScript>", GetSYSPROVBScript(BaseAddress + OperationName, Parameters.ToArray())));

                        xmlStringBuilder.Append("<Successfull>" + "true" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + "REST Address created successfully" + "</Message>");
                    }
                    else
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append(string.Format("<Message><![CDATA[Unable to build VBScript. No parameters found for operation {0}.]]></Message>", OperationName));
                    }
                }
            }
            catch (System.Exception ex)
            {
                xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                xmlStringBuilder.Append("<Message>" + ex.Message + "</Message>");
            }
            finally
            {
                xmlStringBuilder.Append("</GenerateVBScript>");
            }

            return xmlStringBuilder.ToString();
        }

        /// <summary>
        /// Sends a GET to the concatenation of Parameter1 and Parameter2, with no slash handling.
        /// The response must still be XML, or LoadXml throws and the result reports failure.
        /// </summary>
        public string SWSSendWorkflowMessage(string Parameter1, string Parameter2)
        {
            StringBuilder xmlStringBuilder = null;

            try
            {
                xmlStringBuilder = new StringBuilder("<SWSSendWorkflowMessage>");

                //Request the xml output from BELMEVEL.
                WebRequest webReq = WebRequest.Create(Parameter1 + Parameter2);
                webReq.Method = "GET";
                WebResponse webResp = webReq.GetResponse();
                Stream resultStream = webResp.GetResponseStream();
                StreamReader sr = new StreamReader(resultStream, Encoding.Default);
                XmlDocument OutputDoc = new XmlDocument();
                string responseText = sr.ReadToEnd();
                webResp.Close();
                OutputDoc.LoadXml(responseText);

                //Define xml name space to search nodes.
                XmlNamespaceManager nameSpace = new XmlNamespaceManager(OutputDoc.NameTable);
                nameSpace.AddNamespace("NSItem", "http://xsd.belmevel.com/BELMEVELHostLibrary");
                nameSpace.AddNamespace("WFItem", "http://schemas.microsoft.com/2003/10/Serialization/Arrays");

                // The message counts as sent unless the response is a BELMEVELOutput whose IsError
                // parses as true. In that case the server's message is returned with Successfull
                // false.
                if (OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace) != null)
                {
                    bool isError = bool.Parse(OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:IsError", nameSpace).InnerText.ToLower());
                    if (isError == true)
                    {
                        xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                        xmlStringBuilder.Append("<Message>" + OutputDoc.SelectSingleNode("//NSItem:BELMEVELOutput/NSItem:Message", nameSpace).InnerText + "</Message>");
                    }
                    else
                    {
                        xmlStringBuilder.Append("<Successfull>true</Successfull>");
                        xmlStringBuilder.Append("<Message>Message sent to workflow successfully.</Message>");
                    }
                }
                else
                {
                    // A response without IsError, such as a list output, is also reported as a
                    // successful send.
                    xmlStringBuilder.Append("<Successfull>true</Successfull>");
                    xmlStringBuilder.Append("<Message>Message sent to workflow successfully.</Message>");
                }
            }
            catch (System.Exception ex)
            {
                xmlStringBuilder.Append("<Successfull>" + "false" + "</Successfull>");
                xmlStringBuilder.Append("<Message>" + ex.Message + "</Message>");
            }
            finally
            {
                xmlStringBuilder.Append("</SWSSendWorkflowMessage>");
            }

            return xmlStringBuilder.ToString();
        }


        #endregion

        #region "Support Functions"

        /// <summary>
        /// Runs the SWSQRY business object query for the company and decrypts the returned text
        /// with DecryptString. It then reads the REST address and server instance from the
        /// CompanySettings XML and joins them with a trailing slash.
        /// </summary>
        private string SWSConfigurationRestAddress(BELMEVELInstanceLibrary.BELMEVELInstance BELMEVELMainInstance, string CompanyCode)
        {
            try
            {
                //Execute the SWS query to get the settings for the company.
                string settings = string.Empty;
                try
                {
                    // The query key asks for file type CC with the Company_-prefixed code as the
                    // file name. The same code is passed as the last argument.
                    settings = BELMEVELMainInstance.CallBusinessObjectQuery("SWSQRY", "<Query><Key><FileType>CC</FileType>" +
                        "<FileName>" + CompanyCode + "</FileName></Key></Query>", CompanyCode);
                }
                catch (Exception)
                {
                    // Any failure of the query is replaced by the instance's translated message
                    // 450052, filled with the company id after the Company_ prefix has been
                    // removed. The original exception text is not kept.
                    throw new Exception(BELMEVELMainInstance.GetTranslatedMessage("450052", CompanyCode.Replace("Company_", "")));
                }


                //The data is returned encrypted using a 3Des encryption. Encryption and decryption strings is stored in the BELMEVELKeys
                //static object. (BELMEVEL.cs)
                //Remove the header and footer from the returned string as it represents an encrypted document and not just the actual
                //values.
                settings = this.DecryptString(settings, "");

                //Load the xml into a xml doc object to extract the service URL address.
                XmlDocument xmlDocument = new XmlDocument();
                // DecryptString returns either the plaintext settings or Message XML, and both
                // parse here. The check that follows tells the two apart.
                xmlDocument.LoadXml(settings);

                // An ErrorMessage under a BELMEVELClass root means DecryptString failed. Its text
                // is rethrown so that SWSRestAddress can report it.
                if (xmlDocument.SelectSingleNode("/BELMEVELClass/ErrorMessage") != null)
                    throw new System.Exception(xmlDocument.SelectSingleNode("/BELMEVELClass/ErrorMessage").InnerText);

                if (xmlDocument.SelectSingleNode("//CompanySettings/ServiceSettings/RestAddress") == null)
                    throw new System.Exception(String.Format("The Service Base Address for current company has not been configured. Please configure using the SWS Administrator and try again.", CompanyCode));

                // For example, a RestAddress of R/ and a ServerInstance of S give R/S/. The
                // trailing slash lets callers append company, workflow or operation segments
                // directly.
                return xmlDocument.SelectSingleNode("//CompanySettings/ServiceSettings/RestAddress").InnerText +
                       xmlDocument.SelectSingleNode("//CompanySettings/ServiceSettings/ServerInstance").InnerText + "/";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the trimmed inner text of the first node matching XPath, so a value of "  X  "
        /// comes back as X. A missing node throws an XmlException that names the path. A node that
        /// exists but is empty returns an empty string.
        /// </summary>
        private string GetXmlNodeInnerText(XmlNode xmlNode, string XPath)
        {
            try
            {
                if (xmlNode.SelectSingleNode(XPath) != null)
                    return xmlNode.SelectSingleNode(XPath).InnerText.Trim();
                else
                    throw new XmlException(String.Format("The node \"{0}\" does not exist in the Xml document.", XPath));
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        private string GetRESTAddress(string EndPointCompanyCodeWorkflowOperation, string[] Parameters)
        {
            try
            {
                // Produces {endpoint}?Parameters= followed by a Variables element with one {name}
                // placeholder per parameter. The placeholders are left unreplaced and the query
                // value is not URL-encoded.
                return string.Format("{0}?Parameters={1}", EndPointCompanyCodeWorkflowOperation, BuildXmlParameters(Parameters, true));
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds VBScript that assembles RestAddress from the endpoint plus a Variables query and
        /// then sends it as a synchronous GET with Msxml2.ServerXMLHTTP. The response is not read.
        /// </summary>
        private string GetVBScript(string EndPointCompanyCodeWorkflowOperation, string[] Parameters)
        {
            try
            {
                StringBuilder VBScript = new StringBuilder();
                VBScript.AppendLine("Dim RestAddress");
                VBScript.AppendLine("Dim objHTTP");
                VBScript.AppendLine(string.Format("RestAddress = \"{0}\"", EndPointCompanyCodeWorkflowOperation));

                VBScript.AppendLine(string.Format("RestAddress = RestAddress & \"?Parameters=<Variables>\"", BuildXmlParameters(Parameters, true)));

                // Each parameter adds one concatenation line. A parameter named sysprooperator in
                // any letter case takes SystemVariables.CodeObject.Operator, while any other name
                // keeps a {name} placeholder in the script text. For parameters Customer and
                // SYSPROOperator, the first line appends {Customer} and the second appends the
                // Operator value.
                foreach (string parameter in Parameters)
                {
                    if (parameter.ToLower() == "sysprooperator")
                        VBScript.AppendLine("RestAddress = RestAddress &  \"<" + parameter + ">\" & SystemVariables.CodeObject.Operator & \"</" + parameter + ">\"");
                    else
                        VBScript.AppendLine("RestAddress = RestAddress &  \"<" + parameter + ">\" & {" + parameter + "} & \"</" + parameter + ">\"");
                }
                VBScript.AppendLine("RestAddress = RestAddress & \"</Variables>\"");


                /////Try an XMLHttp request
                VBScript.AppendLine(@"Set objHTTP = CreateObject(""Msxml2.ServerXMLHTTP"")");
                // The third argument false makes the open call synchronous, so send returns only
                // after the request completes.
                VBScript.AppendLine(@"objHTTP.open ""GET"", RestAddress, false");
                VBScript.AppendLine("objHTTP.send");
                VBScript.AppendLine("Set objHTTP = Nothing");

                return VBScript.ToString();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds VBScript that concatenates the parameter elements into WorkflowParameters,
        /// without a Variables wrapper, and passes them with WorkflowAddress to CallWorkflow.
        /// CallWorkflow is not defined in the generated text, so it has to come from the
        /// environment that runs the script.
        /// </summary>
        private string GetSYSPROVBScript(string EndPointCompanyCodeWorkflowOperation, string[] Parameters)
        {
            try
            {
                StringBuilder VBScript = new StringBuilder();
                VBScript.AppendLine("Dim WorkflowResult");
                VBScript.AppendLine("Dim WorkflowAddress");
                VBScript.AppendLine("Dim WorkflowParameters");
                VBScript.AppendLine(string.Format("WorkflowAddress = \"{0}\"", EndPointCompanyCodeWorkflowOperation));

                // WorkflowParameters begins unassigned, which in VBScript is Empty and
                // concatenates as an empty string. The first line therefore starts the list
                // cleanly. The sysprooperator rule is the same as in GetVBScript.
                foreach (string parameter in Parameters)
                {
                    if (parameter.ToLower() == "sysprooperator")
                        VBScript.AppendLine("WorkflowParameters = WorkflowParameters &  \"<" + parameter + ">\" & SystemVariables.CodeObject.Operator & \"</" + parameter + ">\"");
                    else
                        VBScript.AppendLine("WorkflowParameters = WorkflowParameters &  \"<" + parameter + ">\" & {" + parameter + "} & \"</" + parameter + ">\"");
                }

                VBScript.AppendLine("WorkflowResult = CallWorkflow(WorkflowAddress, WorkflowParameters)");
                return VBScript.ToString();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns each name into an element whose content is the {name} placeholder, optionally
        /// inside Variables. Names A and B with AddVariables true give
        /// &lt;Variables&gt;&lt;A&gt;{A}&lt;/A&gt;&lt;B&gt;{B}&lt;/B&gt;&lt;/Variables&gt;, and
        /// with AddVariables false they give the same text without the wrapper. An empty array
        /// gives &lt;Variables&gt;&lt;/Variables&gt; or an empty string.
        /// </summary>
        private string BuildXmlParameters(string[] Parameters, bool AddVariables)
        {
            try
            {
                StringBuilder xmlParameters = new StringBuilder();
                if (AddVariables)
                    xmlParameters.Append("<Variables>");

                foreach (string parameter in Parameters)
                    xmlParameters.Append("<" + parameter + ">{" + parameter + "}</" + parameter + ">");

                if (AddVariables)
                    xmlParameters.Append("</Variables>");

                return xmlParameters.ToString();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parameter1 is the location text and Parameter2 the API key. Exceptions from the HTTP
        /// request, which resolveAddress does not catch itself, are wrapped in an ERROR element
        /// here.
        /// </summary>
        public string FindGeoAddresses(string Parameter1, string Parameter2)
        {
            try
            {
                return resolveAddress(Parameter1, Parameter2);
            }
            catch (Exception ex)
            {
                return "<ERROR>" + ex.Message + "</ERROR>";
            }
        }

        /// <summary>
        /// Initialises the SRS server with Parameter1. An empty string means success, and any reply
        /// containing ERROR becomes an ERROR element.
        /// </summary>
        public string TestSrsService(string Parameter1, string Parameter2)
        {
            try
            {
                string belmevelError = string.Empty;
                var srsServer = new SYSPROSRSServer.SYSPROSRSServer_Class();
                string srsServerTest = srsServer.InitializeService(Parameter1, "");
                if (srsServerTest.Contains("ERROR"))
                {
                    // Drops the first seven characters of the reply. A reply of exactly ERROR is
                    // only five characters long, so Substring throws and the catch returns that
                    // exception message instead.
                    return "<ERROR>" + srsServerTest.Substring(7) + "</ERROR>";
                }
                return belmevelError;
            }
            catch (Exception ex)
            {
                return "<ERROR>" + ex.Message + "</ERROR>";
            }
        }

        public string TestHrmApiService(string Parameter1, string Parameter2)
        {
            try
            {
                var webClient = new WebClient();
                // Returns the body at Parameter1 unchanged, so any reachable text counts as a
                // response. Network and HTTP status failures become an ERROR element.
                return webClient.DownloadString(Parameter1);
            }
            catch (Exception ex)
            {
                return "<ERROR>" + ex.Message + "</ERROR>";
            }
        }

        /// <summary>
        /// Connects over net.tcp to the endpoint in Parameter1 and returns the service version
        /// string, or an ERROR element when the call fails.
        /// </summary>
        public string TestHrmDBService(string Parameter1, string Parameter2)
        {
            try
            {
                var binding = new NetTcpBinding();

                // Defaults
                binding.MaxBufferPoolSize = 524288;
                // For buffered transfer WCF requires MaxBufferSize to equal
                // MaxReceivedMessageSize, so the two are changed together.
                binding.MaxBufferSize = Int32.MaxValue;
                binding.MaxReceivedMessageSize = Int32.MaxValue;
                // The TimeSpan arguments are days, hours, minutes and seconds, so each of these
                // timeouts is ten days.
                binding.CloseTimeout = new TimeSpan(10, 0, 0, 0);
                binding.SendTimeout = new TimeSpan(10, 0, 0, 0);
                binding.OpenTimeout = new TimeSpan(10, 0, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(10, 0, 0, 0);
                binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
                // These reader quotas cap arrays, reads, name tables and string content at 10000.
                // Larger replies from this client fail to deserialize.
                binding.ReaderQuotas.MaxArrayLength = 10000;
                binding.ReaderQuotas.MaxBytesPerRead = 10000;
                binding.ReaderQuotas.MaxNameTableCharCount = 10000;
                binding.ReaderQuotas.MaxStringContentLength = 10000;
                // The client sends neither message nor transport security, so the service endpoint
                // has to be configured with the same binding settings.
                binding.Security.Mode = SecurityMode.None;
                binding.Security.Message.ClientCredentialType = MessageCredentialType.None;
                binding.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.None;
                binding.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;

                var client = new HarmonyDbService.BELMEVELHarmonyDBServiceClient(binding, new EndpointAddress(Parameter1));
                string version = client.GetServiceVersion();
                client.Close();
                return version;
            }
            catch (Exception ex)
            {
                return "<ERROR>" + ex.Message + "</ERROR>";
            }
        }

        /// <summary>
        /// Builds the geocoding URL from the GeocodingAddress app setting, or from the built-in
        /// default when that setting is absent, with {0} as the location and {1} as the key. It
        /// returns the raw XML when the first status element reads OK. The request runs outside the
        /// try, so network errors reach FindGeoAddresses.
        /// </summary>
        private string resolveAddress(string nearLocation, string apiKey)
        {
            string urlResult = string.Empty;
            string returnResult = string.Empty;
            // A configured GeocodingAddress has to keep the {0} and {1} placeholders in the same
            // meaning, or the location and key land in the wrong places.
            string googleUrl = string.Format(System.Configuration.ConfigurationManager.AppSettings["GeocodingAddress"] ?? "https://maps.googleapis.com/maps/api/geocode/xml?address={0}&key={1}", nearLocation, apiKey);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(googleUrl);
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/535.2 (KHTML, like Gecko) Chrome/15.0.874.121 Safari/535.2";
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream resStream = response.GetResponseStream();
            StreamReader sr = new StreamReader(resStream);
            urlResult = sr.ReadToEnd();
            response.Close();

            try
            {
                //Check for the status code to see if data was returned                
                XmlReader reader = XmlReader.Create(new StringReader(urlResult));
                // Scans nodes in document order and stops at the first node named status, in any
                // letter case.
                while (reader.Read())
                {
                    if (reader.Name.ToLower() == "status")
                    {
                        // Moves to the node after the start tag, normally its text. For an empty
                        // status element that node is the end tag, whose Value is empty, so the
                        // result becomes an error.
                        reader.Read();
                        string statusValue = reader.Value;

                        if (statusValue == "OK")
                        {
                            returnResult = urlResult;
                        }
                        else
                        {
                            // A status other than OK returns the whole response inside an ERROR
                            // element, so the service's own error details reach the caller.
                            returnResult = "<ERROR>" + urlResult + "</ERROR>";
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                returnResult = "<ERROR>" + ex.Message + "</ERROR>";
            }

            // When the response has no status element, no branch assigns a value and an empty
            // string is returned.
            return returnResult;
        }

        /// <summary>
        /// Works like EncryptString but hex-encodes the UTF-8 bytes of SourceString first. The
        /// CDATA section then contains only 0-9 and A-F, whatever the script text contains. Only
        /// DecryptVBScript reverses the hex step, so DecryptString on this output returns the hex
        /// text.
        /// </summary>
        public string EncryptVBScript(string SourceString, string KeyCode)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.PreserveWhitespace = true;
            // This runs before the try block, so a null SourceString throws from
            // Encoding.UTF8.GetBytes straight to the caller. For example, Hi becomes 4869.
            SourceString = ConvertToHex(SourceString);
            Doc.LoadXml(string.Format("<BelmevelSecrets><![CDATA[{0}]]></BelmevelSecrets>", SourceString));
            TripleDESCryptoServiceProvider algorithm = new TripleDESCryptoServiceProvider();

            try
            {
                if (SourceString != null || SourceString == "")
                {
                    algorithm.Key = BELMEVELKeys.SYSDESKey;
                    algorithm.IV = BELMEVELKeys.SYSDESIV;
                    TrippleDESDocumentEncryption tdde = new TrippleDESDocumentEncryption(Doc, algorithm);
                    tdde.Encrypt("BelmevelSecrets");
                    XmlNodeList cipherValues = tdde.DocValue.GetElementsByTagName("CipherValue");
                    // As in EncryptString, only the base64 CipherValue text is returned.
                    return cipherValues.Item(0).InnerXml;
                }
                else
                    return string.Format(Message, "EncryptString", "No Source String Provided");
            }
            catch (Exception ex)
            {
                return string.Format(Message, "EncryptString", ex.Message);
            }
            finally
            {
                Doc = null;
                algorithm = null;
            }
        }

        /// <summary>
        /// Works like DecryptString, then turns the recovered hex text back into the original UTF-8
        /// string, so 4869 becomes Hi. Text that is not hex fails in FromHex and comes back as
        /// Message XML.
        /// </summary>
        public string DecryptVBScript(string SourceString, string KeyCode)
        {
            string Decrypt = string.Empty;

            StringBuilder xmlHeader = new StringBuilder();
            XmlDocument Doc = new XmlDocument();

            try
            {
                if (SourceString != null)
                {
                    xmlHeader.Append("<EncryptedData Type='http://www.w3.org/2001/04/xmlenc#Element' xmlns='http://www.w3.org/2001/04/xmlenc#'>");
                    xmlHeader.Append("<EncryptionMethod Algorithm='http://www.w3.org/2001/04/xmlenc#tripledes-cbc' />");
                    xmlHeader.Append("<CipherData><CipherValue>{0}</CipherValue></CipherData></EncryptedData>");
                    Doc.PreserveWhitespace = true;

                    Doc.LoadXml(string.Format(xmlHeader.ToString(), SourceString));
                    TripleDESCryptoServiceProvider algorithm = new TripleDESCryptoServiceProvider();
                    algorithm.Key = BELMEVELKeys.SYSDESKey;
                    algorithm.IV = BELMEVELKeys.SYSDESIV;

                    TrippleDESDocumentEncryption tdde = new TrippleDESDocumentEncryption(Doc, algorithm);
                    tdde.Decrypt();
                    tdde.Clear();

                    XmlNode xmlNode = tdde.DocValue.SelectSingleNode("BelmevelSecrets");
                    Decrypt = HexToString(xmlNode.InnerText);

                    return Decrypt;

                }
                else
                    return string.Format(Message, "DecryptString", "No Source String Provided");
            }
            catch (Exception ex)
            {
                return string.Format(Message, "DecryptString", ex.Message);
            }
            finally
            {
                xmlHeader = null;
                Doc = null;
            }
        }

        private void ConverHexToString(string InputString)
        {
            try
            {
                byte[] data = System.Text.Encoding.Default.GetBytes(InputString);
                string hex = BitConverter.ToString(data); // Resulted string: 37-34-4A-4D
                hex = hex.Replace("-", ""); // Result: 374A4D
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes each UTF-8 byte as two lowercase hex digits and then uppercases the whole string.
        /// For example, é becomes C3A9, and an empty string stays empty.
        /// </summary>
        private string ConvertToHex(string SourceString)
        {
            try
            {
                StringBuilder hex = new StringBuilder("");
                foreach (byte c in Encoding.UTF8.GetBytes(SourceString))
                {
                    hex.Append(String.Format("{0:x2}", c));
                }

                return hex.ToString().ToUpper();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Strips dashes so that both the BitConverter form 4A-4D and plain 4A4D are accepted, then
        /// converts each pair of characters into one byte. With an odd length the last character is
        /// ignored because of integer division, so ABC yields the single byte AB. Characters that
        /// are not hex throw a FormatException.
        /// </summary>
        public static byte[] FromHex(string hex)
        {
            hex = hex.Replace("-", "");
            byte[] raw = new byte[hex.Length / 2];
            for (int i = 0; i < raw.Length; i++)
            {
                raw[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return raw;
        }
        private string HexToString(string SourceString)
        {
            try
            {

                // Inverse of ConvertToHex: the hex text is decoded to bytes and the bytes are read
                // as UTF-8.
                return Encoding.UTF8.GetString(FromHex(SourceString));
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion "Support Functions"

        #region "Component Designer generated code"
        /// <summary>
        /// Disposes the designer container only when called from Dispose() and when the container
        /// exists, and then lets the base class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates one PictureBox that fills the control and shows the WizardBannerSP3 resource
        /// centred, at the control's size of 158 by 163.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(Properties.Resources.WizardBannerSP3));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(158, 163);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // BELMEVEL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Name = "BELMEVEL";
            this.Size = new System.Drawing.Size(158, 163);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region "Internal (Non-API) Classes"
        /// <summary>
        /// Encrypts and decrypts elements in place inside one XmlDocument, using the TripleDES
        /// instance it is given. Encrypt replaces a named element with an EncryptedData element.
        /// Decrypt replaces the first EncryptedData element with the parsed plaintext. Neither
        /// method copies the document, so DocValue afterwards is the same instance passed in, now
        /// modified.
        /// </summary>
        public class TrippleDESDocumentEncryption
        {
            protected XmlDocument docValue;
            protected TripleDES algValue;
            public XmlDocument Doc;

            /// <summary>
            /// The document and the algorithm are both required. A null for either throws
            /// immediately, so the later methods can use them without checks.
            /// </summary>
            public TrippleDESDocumentEncryption(XmlDocument Doc, TripleDES Key)
            {
                if (Doc != null)
                    docValue = Doc;
                else
                    throw new System.ArgumentNullException("Document to encrypt is null");

                if (Key != null)
                    algValue = Key;
                else
                    throw new System.ArgumentNullException("Key for encryption is null");
            }

            /// <summary>
            /// Exposes the document being changed. Callers read the encrypted or decrypted result
            /// from it after Encrypt or Decrypt.
            /// </summary>
            public XmlDocument DocValue
            {
                get { return docValue; }
                set { docValue = value; }
            }

            public TripleDES AlgValue
            {
                get { return algValue; }
                set { algValue = value; }
            }

            /// <summary>
            /// SymmetricAlgorithm.Clear releases the algorithm's resources, so call this only after
            /// the last Encrypt or Decrypt that needs the key.
            /// </summary>
            public void Clear()
            {
                if (algValue != null)
                    algValue.Clear();
                else
                    throw new System.Exception("No TripleDES key was found to clear");
            }

            /// <summary>
            /// Takes the first element with the given tag name. Passing false to EncryptData
            /// encrypts the whole element, tags included, not just its content.
            /// </summary>
            public void Encrypt(string Element)
            {
                //Find the element to encrypt
                XmlElement elementToEncrypt = (XmlElement)docValue.GetElementsByTagName(Element)[0];

                // The XmlNodeList indexer returns null when nothing matched, which this check
                // turns into a clear error.
                if (elementToEncrypt == null)
                    throw new System.Exception("The element was not found");

                //Create an EncryptedXml object
                EncryptedXml encryptXml = new EncryptedXml(docValue);

                //Pass the object and encrypt using a 3DES Encryption
                byte[] encryptedElement = encryptXml.EncryptData(elementToEncrypt, algValue, false);

                //Construct an Encrypted Data block
                EncryptedData encryptData = new EncryptedData();
                encryptData.Type = EncryptedXml.XmlEncElementUrl; // "http://www.w3.org/2001/04/xmlenc#Element"
                encryptData.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncTripleDESUrl); // XmlEncTripleDESUrl "http://www.w3.org/2001/04/xmlenc#tripledes-cbc
                encryptData.CipherData = new CipherData();
                encryptData.CipherData.CipherValue = encryptedElement;

                //Replace the element in the original XMLdocument object with the encrypted element
                EncryptedXml.ReplaceElement(elementToEncrypt, encryptData, false);
            }

            /// <summary>
            /// Finds the first EncryptedData element, decrypts its cipher bytes with algValue, and
            /// lets ReplaceData parse the plaintext and put it where the envelope was. The
            /// EncryptionMethod in the envelope does not select the key; algValue alone is used.
            /// </summary>
            public void Decrypt()
            {
                //Find the EncryptedData element in the xmldocument object
                XmlElement encryptedElement =
                    (XmlElement)docValue.GetElementsByTagName("EncryptedData")[0];

                if (encryptedElement == null)
                    throw new System.Exception("The EncryptedData element was not found");

                //Create an instance of the EncryptedData using the Encrypted element
                EncryptedData encryptData = new EncryptedData();
                // LoadXml reads the CipherData and CipherValue from the envelope, so a missing or
                // malformed CipherData fails here.
                encryptData.LoadXml(encryptedElement);

                //Create an EncryptedXml object
                EncryptedXml encryptXml = new EncryptedXml();

                //Decrypt using the secret key
                byte[] plaintext = encryptXml.DecryptData(encryptData, algValue);

                //Replace the encrypted data with the decrypted value
                encryptXml.ReplaceData(encryptedElement, plaintext);
            }
        }
        #endregion

        #region "Keys"
        /// <summary>
        /// Static byte arrays shared by every call and every instance of the control. The 3DES
        /// methods read SYSDESKey and SYSDESIV, so changing either makes earlier cipher text
        /// unreadable by this code.
        /// </summary>
        internal static class BELMEVELKeys
        {
            internal static byte[] SYSKey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 };
            internal static byte[] SYSIV = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
            /// <summary>
            /// 24 bytes, the three-key size TripleDES accepts.
            /// </summary>
            internal static byte[] SYSDESKey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
            /// <summary>
            /// 8 bytes, the TripleDES block size required for the IV.
            /// </summary>
            internal static byte[] SYSDESIV = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
        }
        #endregion
    }
}
