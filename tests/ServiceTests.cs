using System.Net;
using SOLTENIA;
using Xunit;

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
}
