using System.Net;
using SOLTENIA;
using Xunit;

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
}
