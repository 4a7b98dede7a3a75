// One short example of the libraries in use, doing the caller's part:
// dotnet run --project examples/Viewer.Example -- <viewer path> <folder of S-57 files> <data folder>
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Viewer.Api.Client;
using Viewer.Api.Common;
using Viewer.Api.Common.Models;
using Viewer.Core;
using Viewer.Core.Alerting;
using Viewer.Core.Extensions;
using Viewer.Core.Navigation;
using Viewer.DataStore;
using Viewer.DataStore.DbContexts;
using Viewer.DataStore.Models;
using Viewer.DataStore.Repository;
using Viewer.SharedComponents;

// Any argument count other than three prints the usage line and exits with code 1 before the
// viewer or any database is touched.
if (args.Length != 3)
{
    Console.Error.WriteLine("usage: Viewer.Example <viewer path> <folder of S-57 files> <data folder>");
    return 1;
}
// Each argument becomes an absolute path against the current directory, so relative paths on the
// command line still work for the launcher, the ingest call and the database files.
var (viewerPath, cellsFolder, dataFolder) = (Path.GetFullPath(args[0]), Path.GetFullPath(args[1]), Path.GetFullPath(args[2]));

// 1. API: start the viewer if it is not running, then drive it over its pipe.
if (!new Launcher().StartProcessIfNotRunning(viewerPath, Launcher.ViewerProcessName))
{
    // A false result from the launcher ends the run with code 1, so no client is created without a
    // viewer to talk to.
    Console.Error.WriteLine("The viewer did not start: " + viewerPath);
    return 1;
}
// The client is disposed when this block ends, so the pipe is closed before the database work
// starts.
using (var client = new ViewerApiClient())
{
    client.SetViewerTheme(ViewerTheme.Dusk);
    Console.WriteLine("Viewer theme: " + client.GetViewerTheme());

    // The ingest result splits the folder's files into three lists, and only the file names are
    // printed.
    var result = client.IngestDirectory(cellsFolder);
    Console.WriteLine("Ingested: " + string.Join(", ", result.SuccessfulFiles.Select(Path.GetFileName)));
    Console.WriteLine("Not imported: " + string.Join(", ", result.NotImportedFiles.Select(Path.GetFileName)));
    Console.WriteLine("Failed: " + string.Join(", ", result.FailedFiles.Select(Path.GetFileName)));
    foreach (var entry in client.GetExistingCatalogue().Entries)
    {
        Console.WriteLine($"Catalogue entry: {entry.PublicId}, latest series {entry.LatestSeries}, id {entry.Id}");
    }
}

// 2. DataStore: the four contexts on SQLite files in the data folder, their tables made by SqlMigrations.
Directory.CreateDirectory(dataFolder);
// Each context gets its own SQLite file in the data folder, so the four stores never share a
// database.
var services = new ServiceCollection().AddLogging().AddSingleton<SqlMigrations>();
services.AddDbContext<LicencingContext>(o => o.UseSqlite($"Data Source={Path.Combine(dataFolder, "Licencing.db")}"));
services.AddDbContext<BookmarksContext>(o => o.UseSqlite($"Data Source={Path.Combine(dataFolder, "Bookmarks.db")}"));
services.AddDbContext<HandlerContext>(o => o.UseSqlite($"Data Source={Path.Combine(dataFolder, "Handler.db")}"));
services.AddDbContext<RecentItemsContext>(o => o.UseSqlite($"Data Source={Path.Combine(dataFolder, "RecentItems.db")}"));
// Disposed at the end of the program, after the renderer, because await using declarations are
// disposed in reverse order.
await using var provider = services.BuildServiceProvider();

var migrations = provider.GetRequiredService<SqlMigrations>();
// Resolves the context of type T, migrates it under its own type name, and returns that name with
// the result; the interpolation below runs the four in the order written.
string Migrate<T>() where T : DbContext
    => $"{typeof(T).Name} {migrations.ApplyMigrations(provider.GetRequiredService<T>(), typeof(T).Name)}";
Console.WriteLine($"Migrations applied: {Migrate<LicencingContext>()}, {Migrate<BookmarksContext>()}, {Migrate<HandlerContext>()}, {Migrate<RecentItemsContext>()}");

var bookmarks = new BookmarkRepository(provider);
var folder = await bookmarks.GetDefaultFolder();
Console.WriteLine(folder is null ? "Bookmark folder created" : "Bookmark folder found");
// Only when no default folder was found is one named "Passage plan" created, so a second run finds
// it instead.
folder ??= await bookmarks.CreateFolder("Passage plan", true);
Console.WriteLine($"Bookmark folder: {folder.Name}, order {folder.Order}, id {folder.Id}");

var handlers = new HandlerRepository(provider);
await handlers.AddOrUpdateHandler(Launcher.ViewerProcessName, viewerPath, HandlerType.Licensing);
var handler = await handlers.GetHandler(HandlerType.Licensing);
// The null-forgiving operator relies on the entry written just above for the same handler type.
Console.WriteLine($"Licensing handler: {handler!.ProcessName} at {handler.ProgramPath}");

// 3. Core and the shared component.
Console.WriteLine($"#336699 tint 0.25: {ColorHelper.GetTint("#336699", 0.25)}, shade 0.25: {ColorHelper.GetShade("#336699", 0.25)}");
Console.WriteLine("Manage page route: " + WizardPage.Manage.GetRoute());

// Components render with the same provider, and Blazor requires rendering to run on the renderer's
// Dispatcher, hence InvokeAsync.
await using var renderer = new HtmlRenderer(provider, provider.GetRequiredService<ILoggerFactory>());
var html = await renderer.Dispatcher.InvokeAsync(async () =>
{
    var alert = await renderer.RenderComponentAsync<Alert>(ParameterView.FromDictionary(new Dictionary<string, object?>
    {
        [nameof(Alert.Visible)] = true,
        [nameof(Alert.Style)] = AlertCategory.Warning,
        [nameof(Alert.Title)] = "Cells ingested",
        [nameof(Alert.Message)] = "Check the catalogue for updates.",
    }));
    return alert.ToHtmlString();
});
Console.WriteLine("Alert: " + html);
// Exit code 0 marks a run that reached the end.
return 0;
