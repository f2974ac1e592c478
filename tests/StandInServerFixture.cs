using System;
using StandInServer;
using Xunit;

[CollectionDefinition("Stand-in server")]
public class StandInServerCollection : ICollectionFixture<StandInServerFixture>
{
}

// Starts the stand-in server in-process, through the code its Main uses, for the tests of one collection.
public class StandInServerFixture : IDisposable
{
    public const string WorkflowServices = "http://127.0.0.1:18480/SWS/";
    public const string HarmonyApi = "http://127.0.0.1:18480/HarmonyApi/";
    public const string HarmonyDb = "net.tcp://127.0.0.1:18481/HarmonyDbService";

    private readonly Server server = Server.Start(18480, 18481);

    public void Dispose()
    {
        server.Dispose();
    }
}
