/*
 * Checks the control's service probes: each gives the service's answer when something listens (an
 * empty string for the report server) and an ERROR element naming the refused connection when
 * pointed at port 1 on loopback. The Harmony and geocoder tests rely on the server the collection
 * fixture starts on ports 18480 and 18481.
 */
using System.Net;
using System.Xml.Linq;
using SOLTENIA;
using Xunit;

/// <summary>
/// Joining this collection shares one fixture, and so one running server, with the workflow tests;
/// xUnit runs a collection's tests one after another.
/// </summary>
[Collection("Stand-in server")]
public class ServiceTests
{
    private readonly BELMEVEL control = new BELMEVEL();

    [Fact]
    public void TestSrsServiceGivesNothingWhenTheServerAnswersAndTheErrorWhenItDoesNot()
    {
        using (HttpListener listener = new HttpListener())
        {
            listener.Prefixes.Add("http://127.0.0.1:18482/ReportServer/");
            listener.Start();
            // Port 18482 stays clear of the fixture's ports; the callback answers only the first
            // request, closing an empty response.
            listener.BeginGetContext(result => listener.EndGetContext(result).Response.Close(), null);

            Assert.Equal("", control.TestSrsService("http://127.0.0.1:18482/ReportServer/", ""));
        }
        Assert.Matches("^<ERROR>[^:].*refused.*</ERROR>$", control.TestSrsService("http://127.0.0.1:1/ReportServer/", ""));
    }

    [Fact]
    public void TestHrmDBServiceGivesTheServicesVersionOrTheErrorForAClosedPort()
    {
        Assert.Equal(StandInServer.Server.Version, control.TestHrmDBService(StandInServerFixture.HarmonyDb, ""));
        Assert.Matches("^<ERROR>.*refused.*</ERROR>$", control.TestHrmDBService("net.tcp://127.0.0.1:1/HarmonyDbService", ""));
    }

    [Fact]
    public void TestHrmApiServiceGivesTheApisAnswerOrTheErrorWhenNothingAnswers()
    {
        Assert.Equal("Harmony API stand-in " + StandInServer.Server.Version, control.TestHrmApiService(StandInServerFixture.HarmonyApi, ""));
        Assert.Matches("^<ERROR>.*refused.*</ERROR>$", control.TestHrmApiService("http://127.0.0.1:1/HarmonyApi/", ""));
    }

    [Fact]
    public void FindGeoAddressesGivesAKnownPlacesCoordinatesAndTheErrorForAnUnknownAddress()
    {
        // The server matches the query as a case-insensitive substring of each stored address; any
        // non-empty key passes, while an empty one is denied.
        XElement found = XElement.Parse(control.FindGeoAddresses("1 Station Square, Millbrook", "KEY"));
        Assert.Equal("OK", (string)found.Element("status"));
        XElement result = Assert.Single(found.Elements("result"));
        Assert.Equal("1 Station Square, Millbrook, 2001, Testland", (string)result.Element("formatted_address"));
        Assert.Equal("-26.2041", (string)result.Element("geometry").Element("location").Element("lat"));
        Assert.Equal("28.0473", (string)result.Element("geometry").Element("location").Element("lng"));

        XElement error = XElement.Parse(control.FindGeoAddresses("Nowhere", "KEY"));
        Assert.Equal("ERROR", error.Name);
        // With nothing matched, the control wraps the server's whole GeocodeResponse in an ERROR
        // element.
        Assert.Equal("ZERO_RESULTS", (string)error.Element("GeocodeResponse").Element("status"));
    }
}
