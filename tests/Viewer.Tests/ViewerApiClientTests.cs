/*
 * Drives a ViewerApiClient against a ViewerApiServer that the constructor starts on a background
 * task. xUnit creates a new instance for each test, so each test gets its own server and client.
 * Dispose tears them down in order: it disposes the client, cancels the token, then waits for the
 * server task to end. The server writes to a shared log, which lets tests check which actions
 * reached it.
 */
using System.Text.Json;
using AdmiraltyDigitalViewer;
using Viewer.Api.Client;
using Viewer.Api.Common;
using Viewer.Api.Common.Models;

namespace Viewer.Tests;

/// <summary>
/// The client against the stand-in viewer's server, run in-process; one class, so that one server at a time holds the pipe.
/// </summary>
public sealed class ViewerApiClientTests : IDisposable
{
    private readonly StringWriter serverLog = new();
    private readonly CancellationTokenSource stop = new();
    private readonly Task server;
    private readonly ViewerApiClient client = new();

    public ViewerApiClientTests()
    {
        // The writer is synchronized because the server writes from a thread-pool thread while the
        // test reads the log.
        server = Task.Run(() => new ViewerApiServer(TextWriter.Synchronized(serverLog)).RunAsync(stop.Token));
    }

    public void Dispose()
    {
        client.Dispose();
        stop.Cancel();
        // Wait blocks until the server honours cancellation; a fault in the server task surfaces
        // here as an AggregateException.
        server.Wait();
    }

    [Fact]
    public void SetThemeThenGetTheme()
    {
        client.SetViewerTheme(ViewerTheme.Night);

        Assert.Equal(ViewerTheme.Night, client.GetViewerTheme());
    }

    [Fact]
    public void ChartPositionAndRouteCorridor()
    {
        client.PositionChart(51.0, -1.5, 50.5, -0.5, true);
        client.DrawRouteCorridorUnderlay([(50.8, -1.1), (50.7, -1.0)], UnderlayWidth.Large, dayColour: "#87CEEB", opacity: 0.5);
        client.ClearRouteCorridorUnderlay();

        // An opacity of 2 is refused with a ViewerApiException whose message names the value and
        // the allowed range.
        var refusal = Assert.Throws<ViewerApiException>(() => client.DrawRouteCorridorUnderlay([(50.8, -1.1), (50.7, -1.0)], opacity: 2));
        Assert.Contains("opacity 2 lies outside 0 to 1", refusal.Message);
    }

    [Fact]
    public void IngestDirectoryFeedsTheCatalogueAndUpdateStates()
    {
        var folder = Directory.CreateTempSubdirectory("viewer-cells-").FullName;
        try
        {
            // Creates a base and an update file for GB800001, a base file for GB800002, and one
            // non-cell text file.
            foreach (var name in new[] { "GB800001.000", "GB800001.001", "GB800002.000", "notes.txt" })
            {
                File.WriteAllText(Path.Combine(folder, name), name);
            }

            var result = client.IngestDirectory(folder);

            // The three cell files succeed and only notes.txt is reported as not imported.
            Assert.Equal(3, result.SuccessfulFiles.Count());
            Assert.Equal([Path.Combine(folder, "notes.txt")], result.NotImportedFiles);
            Assert.Equal(["GB800001", "GB800002"], client.GetExistingCatalogue().Entries.Select(e => e.PublicId).Order());
            // Only GB800001 has an update file (.001), so there is exactly one update state and
            // its SeriesTo is 1.
            Assert.Equal(1, Assert.Single(client.GetCellUpdateStates()).SeriesTo);
            // GB800003.000 was never written, so ingesting it fails.
            Assert.Throws<ViewerApiException>(() => client.IngestFile(Path.Combine(folder, "GB800003.000")));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void ActivationIsRequestedButNeverGranted()
    {
        Assert.Throws<ViewerApiException>(() => client.GetActivationRequest("", "secret"));
        // The empty user name is rejected before any request reaches the server, since the action
        // never appears in the log.
        Assert.DoesNotContain(Constants.Actions.GetActivationRequest, serverLog.ToString());

        var request = JsonDocument.Parse(client.GetActivationRequest("mariner", "secret")).RootElement;
        Assert.Equal(0, request.GetProperty("days").GetInt32());
        Assert.True(Guid.TryParse(request.GetProperty("accountId").GetString(), out _));

        // Arbitrary bytes are not a valid activation, so the state afterwards is Invalid and there
        // are no permit entries.
        Assert.Throws<ViewerApiException>(() => client.Activate([1, 2, 3]));
        Assert.Equal(ActivationStatus.Invalid, client.GetActivationState().Status);
        Assert.Empty(client.GetLatestPermitEntries());
        client.Deactivate();
    }

    [Fact]
    public void RegisterThenResetHandler()
    {
        client.RegisterHandler(Constants.HandlerTypes.Licensing, "licensing", "/opt/licensing");
        client.ResetToDefaultHandler(Constants.HandlerTypes.Licensing);

        // The server logs the action name and the handler type, separated by a space, on a single
        // line.
        Assert.Contains(Constants.Actions.ResetToDefaultHandler + " " + Constants.HandlerTypes.Licensing + Environment.NewLine, serverLog.ToString());
    }
}
