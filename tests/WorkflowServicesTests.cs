using System.IO;
using SOLTENIA;
using Xunit;

public class WorkflowServicesTests
{
    private readonly BELMEVEL control = new BELMEVEL();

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
        string baseDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        Directory.CreateDirectory(Path.Combine(baseDirectory, "SWSQRY"));
        File.WriteAllText(Path.Combine(baseDirectory, "SWSQRY", "Company_A"), control.EncryptString(
            "<CompanySettings><ServiceSettings><RestAddress>http://127.0.0.1:18480/</RestAddress><ServerInstance>SWS</ServerInstance></ServiceSettings></CompanySettings>", ""));
        string credentials = WriteCredentials(baseDirectory, "A");

        Assert.Equal("http://127.0.0.1:18480/SWS/", control.SWSRestAddress(credentials, ""));
        Assert.False(File.Exists(credentials));

        string error = control.SWSRestAddress(WriteCredentials(baseDirectory, "B"), "");
        Assert.StartsWith("<BELMEVELClass><MethodName>SWSRestAddress</MethodName><ErrorMessage>450052", error);
        Assert.Contains("company B", error);
    }
}
