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

    private readonly Server server = Server.Start(18480);

    public void Dispose()
    {
        server.Dispose();
    }
}
