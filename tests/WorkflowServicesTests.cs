using System;
using System.IO;
using SOLTENIA;
using Xunit;

[Collection("Stand-in server")]
public class WorkflowServicesTests
{
    /// <summary>
    /// Ends with a slash, so the tests form addresses by appending paths such as A/SalesOrders
    /// straight onto it.
    /// </summary>
    private const string Base = StandInServerFixture.WorkflowServices;
    private readonly BELMEVEL control = new BELMEVEL();

    /// <summary>
    /// The BaseDirectory written here is the one the stub BELMEVELInstance is created with, so
    /// every business-object query then reads
    /// &lt;baseDirectory&gt;/&lt;object&gt;/&lt;FileName&gt;; the file's path is returned for
    /// SWSRestAddress to read.
    /// </summary>
    private string WriteCredentials(string baseDirectory, string companyId)
    {
        string credentials = Path.Combine(baseDirectory, "credentials.xml");
        File.WriteAllText(credentials, "<BELMEVEL><OperatorCode>ADMIN</OperatorCode><NetworkUserName>admin</NetworkUserName>" +
            "<CompanyId>" + companyId + "</CompanyId><BaseDirectory>" + baseDirectory + "</BaseDirectory><ClientServer>false</ClientServer>" +
            "<ServParameter /><IpAddress>localhost</IpAddress><Port>30000</Port><ImpactIni /><ImpwrkIni /></BELMEVEL>");
        return credentials;
    }

    [Fact]
    public void SWSRestAddressReadsTheCompanysStoredSettingsAndDeletesTheCredentials()
    {
        // A fresh random folder per run keeps the settings and credentials files of different runs
        // apart.
        string baseDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        Directory.CreateDirectory(Path.Combine(baseDirectory, "SWSQRY"));
        // The stub answers the control's SWSQRY query for company A from this file, so the control
        // must ask for FileName Company_A and decrypt the EncryptString cipher it gets back.
        File.WriteAllText(Path.Combine(baseDirectory, "SWSQRY", "Company_A"), control.EncryptString(
            "<CompanySettings><ServiceSettings><RestAddress>http://127.0.0.1:18480/</RestAddress><ServerInstance>SWS</ServerInstance></ServiceSettings></CompanySettings>", ""));
        string credentials = WriteCredentials(baseDirectory, "A");

        Assert.Equal("http://127.0.0.1:18480/SWS/", control.SWSRestAddress(credentials, ""));
        Assert.False(File.Exists(credentials));

        // No Company_B file exists, so the query fails and the error carries message 450052, which
        // the stub formats with the company id, hence "company B".
        string error = control.SWSRestAddress(WriteCredentials(baseDirectory, "B"), "");
        Assert.StartsWith("<BELMEVELClass><MethodName>SWSRestAddress</MethodName><ErrorMessage>450052", error);
        Assert.Contains("company B", error);
    }

    [Fact]
    public void SWSWorkflowsListsTheCompanysWorkflows()
    {
        // Workflows come back in workflows.xml order, each as its full Company/Workflow address
        // inside CDATA.
        Assert.Equal("<GetSWSWorkflows><SWSWorkflow><![CDATA[A/SalesOrders]]></SWSWorkflow><SWSWorkflow><![CDATA[A/Purchasing]]></SWSWorkflow>" +
            "<Successfull>true</Successfull><Message>List retieved successfully</Message></GetSWSWorkflows>", control.SWSWorkflows(Base, "A"));
    }

    [Fact]
    public void SWSWorkflowsOperationsListsTheCompanysWorkflowsWithTheirOperations()
    {
        // Base without its trailing slash gives the same list; the server's SWSWorkflow elements
        // land in the output as XML, not CDATA.
        Assert.Equal("<GetSWSWorkflowsOperations><SWSWorkflow Name=\"A/SalesOrders\"><SWSWorkflowOperation>A/SalesOrders/ApproveOrder</SWSWorkflowOperation>" +
            "<SWSWorkflowOperation>A/SalesOrders/CancelOrder</SWSWorkflowOperation></SWSWorkflow><SWSWorkflow Name=\"A/Purchasing\">" +
            "<SWSWorkflowOperation>A/Purchasing/RequestApproval</SWSWorkflowOperation><SWSWorkflowOperation>A/Purchasing/Remind</SWSWorkflowOperation></SWSWorkflow>" +
            "<Successfull>true</Successfull><Message>List retieved successfully</Message></GetSWSWorkflowsOperations>", control.SWSWorkflowsOperations(Base.TrimEnd('/'), "A"));
    }

    [Fact]
    public void SWSWorkflowOperationsListsTheWorkflowsOperations()
    {
        Assert.Equal("<GetSWSWorkflowOperations><SWSWorkflowOperation><![CDATA[A/SalesOrders/ApproveOrder]]></SWSWorkflowOperation>" +
            "<SWSWorkflowOperation><![CDATA[A/SalesOrders/CancelOrder]]></SWSWorkflowOperation>" +
            "<Successfull>true</Successfull><Message>List retieved successfully</Message></GetSWSWorkflowOperations>", control.SWSWorkflowOperations(Base, "A/SalesOrders"));
    }

    [Fact]
    public void SWSOperationParametersListsTheOperationsParameters()
    {
        // Parameter order follows workflows.xml: SalesOrder before Reason.
        Assert.Equal("<GetSWSOperationParameters><SWSOperationParameter><![CDATA[SalesOrder]]></SWSOperationParameter><SWSOperationParameter><![CDATA[Reason]]></SWSOperationParameter>" +
            "<Successfull>true</Successfull><Message>List retieved successfully</Message></GetSWSOperationParameters>", control.SWSOperationParameters(Base, "A/SalesOrders/CancelOrder"));
    }

    [Fact]
    public void GenerateRESTAddressPutsTheOperationsParametersInItsAddress()
    {
        // Each parameter becomes an element holding the placeholder {Name}, all inside Variables
        // after ?Parameters= on the operation's address.
        Assert.Equal("<GenerateRESTAddress><RESTAddress><![CDATA[" + Base + "A/SalesOrders/CancelOrder?Parameters=<Variables><SalesOrder>{SalesOrder}</SalesOrder><Reason>{Reason}</Reason></Variables>]]></RESTAddress>" +
            "<Successfull>true</Successfull><Message>REST Address created successfully</Message></GenerateRESTAddress>", control.GenerateRESTAddress(Base, "A/SalesOrders/CancelOrder"));
    }

    [Fact]
    public void GenerateVBScriptRequestsTheOperationOverHttpWithTheOperatorFilledIn()
    {
        // Remind would not do here: it has no parameters, and the control refuses to build a
        // script for it.
        string script = control.GenerateVBScript(Base, "A/SalesOrders/ApproveOrder");

        Assert.Contains("RestAddress = \"" + Base + "A/SalesOrders/ApproveOrder\"", script);
        // The two spaces after & are part of the generated text, so the exact spacing is checked.
        Assert.Contains("RestAddress = RestAddress &  \"<SalesOrder>\" & {SalesOrder} & \"</SalesOrder>\"", script);
        // After the operation's own parameters, the operator is added from
        // SystemVariables.CodeObject.Operator.
        Assert.Contains("RestAddress = RestAddress &  \"<SYSPROOperator>\" & SystemVariables.CodeObject.Operator & \"</SYSPROOperator>\"", script);
        // The final false argument to open makes the XMLHTTP GET synchronous.
        Assert.Contains("objHTTP.open \"GET\", RestAddress, false", script);
        Assert.EndsWith("<Successfull>true</Successfull><Message>REST Address created successfully</Message></GenerateVBScript>", script);
    }

    [Fact]
    public void GenerateSYSPROVBScriptCallsTheOperationThroughCallWorkflow()
    {
        // Same operation as the HTTP script, but here the values are collected in
        // WorkflowParameters and passed to CallWorkflow rather than requested directly.
        string script = control.GenerateSYSPROVBScript(Base, "A/SalesOrders/ApproveOrder");

        Assert.Contains("WorkflowAddress = \"" + Base + "A/SalesOrders/ApproveOrder\"", script);
        Assert.Contains("WorkflowParameters = WorkflowParameters &  \"<SalesOrder>\" & {SalesOrder} & \"</SalesOrder>\"", script);
        Assert.Contains("WorkflowParameters = WorkflowParameters &  \"<SYSPROOperator>\" & SystemVariables.CodeObject.Operator & \"</SYSPROOperator>\"", script);
        Assert.Contains("WorkflowResult = CallWorkflow(WorkflowAddress, WorkflowParameters)", script);
    }

    [Fact]
    public void SWSSendWorkflowMessageHandsTheValuesToTheOperationOrGivesTheServersRefusal()
    {
        // The server runs in this process, so what it prints on taking a message goes to the
        // swapped Console.Out; restoring it in finally keeps a failed assertion from leaving
        // output redirected.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            // The second argument, ?Parameters= with the Variables, is appended to the operation's
            // address.
            Assert.Equal("<SWSSendWorkflowMessage><Successfull>true</Successfull><Message>Message sent to workflow successfully.</Message></SWSSendWorkflowMessage>",
                control.SWSSendWorkflowMessage(Base + "A/SalesOrders/CancelOrder", "?Parameters=<Variables><SalesOrder>000123</SalesOrder><Reason>Out of stock</Reason></Variables>"));
        }
        finally
        {
            Console.SetOut(console);
        }
        // The server prints each variable as Name=Value, which proves both values reached
        // CancelOrder.
        Assert.Contains("A/SalesOrders/CancelOrder: SalesOrder=000123, Reason=Out of stock", printed.ToString());

        // Customer is not among CancelOrder's parameters, so the server reports an error and the
        // control passes its message on with Successfull false.
        Assert.Equal("<SWSSendWorkflowMessage><Successfull>false</Successfull><Message>The message does not fit A/SalesOrders/CancelOrder: it takes Variables of SalesOrder, Reason.</Message></SWSSendWorkflowMessage>",
            control.SWSSendWorkflowMessage(Base + "A/SalesOrders/CancelOrder", "?Parameters=<Variables><Customer>0001</Customer></Variables>"));
    }

    [Fact]
    public void WhatTheServerDoesNotKnowOrCannotBeReachedGivesSuccessfullFalseAndWhy()
    {
        // For every unknown name the server's message gives the joined path it was looking for.
        Assert.Equal("<GetSWSWorkflows><Successfull>false</Successfull><Message>Z was not found in the workflow definitions.</Message></GetSWSWorkflows>", control.SWSWorkflows(Base, "Z"));
        Assert.Equal("<GetSWSWorkflowsOperations><Successfull>false</Successfull><Message>NOPE was not found in the workflow definitions.</Message></GetSWSWorkflowsOperations>",
            control.SWSWorkflowsOperations(Base, "NOPE"));
        Assert.Equal("<GetSWSWorkflowOperations><Successfull>false</Successfull><Message>A/Shipping was not found in the workflow definitions.</Message></GetSWSWorkflowOperations>",
            control.SWSWorkflowOperations(Base, "A/Shipping"));
        Assert.Equal("<GetSWSOperationParameters><Successfull>false</Successfull><Message>A/SalesOrders/Ship was not found in the workflow definitions.</Message></GetSWSOperationParameters>",
            control.SWSOperationParameters(Base, "A/SalesOrders/Ship"));
        // The message is in CDATA here, unlike the server's plain-text messages above.
        Assert.Equal("<GenerateVBScript><Successfull>false</Successfull><Message><![CDATA[Unable to build VBScript. No parameters found for operation A/Purchasing/Remind.]]></Message></GenerateVBScript>",
            control.GenerateVBScript(Base, "A/Purchasing/Remind"));
        // Nothing listens on port 1, so the connection-refused text becomes the Message.
        Assert.Matches("^<GetSWSWorkflows><Successfull>false</Successfull><Message>.*refused.*</Message></GetSWSWorkflows>$", control.SWSWorkflows("http://127.0.0.1:1/SWS/", "A"));
    }

    [Fact]
    public void ACompanyWithNoWorkflowsGivesNoWorkflowsFoundAndNoOperationsAreAskedFor()
    {
        // B is in workflows.xml but has no workflows: the server answers with an empty list, or
        // with no Message, and the control puts this text in their place.
        string none = "No workflows found at " + Base + " for Company B.";

        Assert.Equal("<GetSWSWorkflows><SWSWorkflow><![CDATA[" + none + "]]></SWSWorkflow><Successfull>true</Successfull><Message>List retieved successfully</Message></GetSWSWorkflows>",
            control.SWSWorkflows(Base, "B"));
        Assert.Equal("<GetSWSWorkflowsOperations><![CDATA[" + none + "]]><Successfull>true</Successfull><Message>List retieved successfully</Message></GetSWSWorkflowsOperations>",
            control.SWSWorkflowsOperations(Base, "B"));
        // Port 1 would give a refused-connection failure, so the empty result shows that the
        // control does not send a request for this text.
        Assert.Equal("<GetSWSWorkflowOperations></GetSWSWorkflowOperations>", control.SWSWorkflowOperations("http://127.0.0.1:1/SWS/", none));
    }
}
