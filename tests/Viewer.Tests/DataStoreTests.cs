/*
 * Runs the DataStore repositories and SqlMigrations against real SQLite files, one per context, in
 * a temporary folder that Dispose deletes. Each test migrates the context it uses and builds a
 * repository over the service provider. It then reads back through a new scope to see what was
 * really written. The last test checks folder creation by the settings config and ProgramData.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Viewer.DataStore;
using Viewer.DataStore.DbContexts;
using Viewer.DataStore.Models;
using Viewer.DataStore.Models.Entities;
using Viewer.DataStore.Repository;

namespace Viewer.Tests;

public sealed class DataStoreTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("viewer-datastore-").FullName;
    private readonly ServiceProvider services;

    public DataStoreTests()
    {
        // SqlMigrations is a singleton, so the instance fetched before a migration is the one
        // whose MayBeCorrupt flag that migration sets.
        var collection = new ServiceCollection().AddLogging().AddSingleton<SqlMigrations>();
        collection.AddDbContext<LicencingContext>(o => o.UseSqlite(ConnectionString<LicencingContext>()));
        collection.AddDbContext<BookmarksContext>(o => o.UseSqlite(ConnectionString<BookmarksContext>()));
        collection.AddDbContext<HandlerContext>(o => o.UseSqlite(ConnectionString<HandlerContext>()));
        collection.AddDbContext<RecentItemsContext>(o => o.UseSqlite(ConnectionString<RecentItemsContext>()));
        services = collection.BuildServiceProvider();
    }

    private string DatabasePath<T>() => Path.Combine(folder, typeof(T).Name + ".db");

    private string ConnectionString<T>() => "Data Source=" + DatabasePath<T>();

    /// <summary>
    /// Returns true when migrations were applied and false when the database was already current.
    /// </summary>
    private bool Migrate<T>() where T : DbContext
        => services.GetRequiredService<SqlMigrations>().ApplyMigrations(services.GetRequiredService<T>(), typeof(T).Name);

    /// <summary>
    /// A context resolved straight from the root provider is the same instance on every call. Tests
    /// therefore open a new scope when they want a fresh context that reads from the file.
    /// </summary>
    private IServiceProvider Migrated<T>() where T : DbContext
    {
        Migrate<T>();
        return services;
    }

    public void Dispose()
    {
        // Disposing the provider disposes the contexts it made. Pooled SQLite connections can
        // still hold the files open, so the pools are cleared before the folder is deleted.
        services.Dispose();
        SqliteConnection.ClearAllPools();
        Directory.Delete(folder, true);
    }

    [Fact]
    public void MigrationsMakeTheTablesOnceAndRecoverFromACorruptFile()
    {
        Assert.True(Migrate<BookmarksContext>());
        Assert.Equal(0, services.GetRequiredService<BookmarksContext>().BookmarkFolders.Count());
        // A second run on a current database applies nothing.
        Assert.False(Migrate<BookmarksContext>());

        // 4096 bytes of 'x' are no SQLite database, so migrating the handler context must take the
        // corrupt-file path.
        File.WriteAllText(DatabasePath<HandlerContext>(), new string('x', 4096));
        var migrations = services.GetRequiredService<SqlMigrations>();

        // Migration still succeeds: the bad file is kept with a .corrupt suffix, MayBeCorrupt is
        // raised, and the new table starts empty.
        Assert.True(Migrate<HandlerContext>());
        Assert.True(migrations.MayBeCorrupt);
        Assert.Equal(new string('x', 4096), File.ReadAllText(DatabasePath<HandlerContext>() + ".corrupt"));
        Assert.Equal(0, services.GetRequiredService<HandlerContext>().Handlers.Count());
    }

    [Fact]
    public async Task ActivationRepositoryKeepsOneActivation()
    {
        var repository = new ActivationRepository(Migrated<LicencingContext>());
        Assert.Equal(string.Empty, await repository.GetActivationDetails());

        await repository.SetActivationDetails("Zmlyc3Q=");
        Assert.Equal("Zmlyc3Q=", await repository.GetActivationDetails());
        // The second call must replace the first: a fresh scope finds only its value, and the
        // table holds one row.
        await repository.SetActivationDetails("c2Vjb25k");

        using var scope = services.CreateScope();
        Assert.Equal("c2Vjb25k", await new ActivationRepository(scope.ServiceProvider).GetActivationDetails());
        Assert.Equal(1, scope.ServiceProvider.GetRequiredService<LicencingContext>().Activations.Count());
    }

    [Fact]
    public async Task BookmarkRepositoryManagesFolders()
    {
        var repository = new BookmarkRepository(Migrated<BookmarksContext>());
        var favourites = await repository.CreateFolder("Favourites", true);
        var routes = await repository.CreateFolder("Routes");
        // Orders are handed out from 1 in creation order.
        Assert.Equal([1, 2], new[] { favourites.Order, routes.Order });

        Assert.Equal(favourites.Id, (await repository.GetDefaultFolder())!.Id);
        Assert.Equal("Routes", (await repository.GetFolder(routes.Id))!.Name);
        Assert.True(await repository.FolderExists("Routes"));
        Assert.False(await repository.FolderExists("Wrecks"));
        Assert.Equal(2, await repository.FolderCount());
        Assert.Equal(2, (await repository.GetFolders()).Count);

        var feature = Guid.NewGuid();
        routes.Features.Add(feature);
        await repository.UpdateFolder(routes);
        Assert.True(await repository.IsFeatureBookmarked(feature));
        Assert.False(await repository.IsFeatureBookmarked(Guid.NewGuid()));

        Assert.True(await repository.DeleteFolder(routes.Id));
        // Deleting an id that is already gone returns false, not an exception.
        Assert.False(await repository.DeleteFolder(routes.Id));

        var wrecks = new BookmarkFolder { Name = "Wrecks", Default = true };
        // AddFolder sets the order itself and here clears the Default the caller set. With
        // Favourites (order 1) left, Wrecks gets 2, and once every folder is deleted, Charts gets
        // 1.
        await repository.AddFolder(wrecks);
        Assert.Equal(2, wrecks.Order);
        Assert.False(wrecks.Default);

        Assert.True(await repository.DeleteFolder(favourites.Id));
        Assert.True(await repository.DeleteFolder(wrecks.Id));
        var charts = new BookmarkFolder { Name = "Charts" };
        await repository.AddFolder(charts);
        Assert.Equal(1, charts.Order);
    }

    [Fact]
    public async Task HandlerRepositoryKeepsOneHandlerPerType()
    {
        var repository = new HandlerRepository(Migrated<HandlerContext>());
        await repository.AddOrUpdateHandler("first", "/opt/first", HandlerType.Licensing);
        // Registering the same type again overwrites the first handler rather than adding a second
        // row.
        await repository.AddOrUpdateHandler("second", "/opt/second", HandlerType.Licensing);

        using var scope = services.CreateScope();
        var handler = await new HandlerRepository(scope.ServiceProvider).GetHandler(HandlerType.Licensing);
        Assert.Equal(("second", "/opt/second"), (handler!.ProcessName, handler.ProgramPath));
        Assert.Equal(1, scope.ServiceProvider.GetRequiredService<HandlerContext>().Handlers.Count());
        Assert.Null(await repository.GetHandler(HandlerType.Updating));
    }

    [Fact]
    public async Task PermitRepositoryStoresRecordsWithTodaysDate()
    {
        var repository = new PermitRepository(Migrated<LicencingContext>());
        await repository.AddRecord("permit-1");
        await repository.AddRecord("permit-2");

        var records = (await repository.GetAllRecords()).ToList();

        // The values are sorted before comparing, so the check does not rely on the order
        // GetAllRecords returns them in.
        Assert.Equal(["permit-1", "permit-2"], records.Select(r => r.EncryptedPermit).Order());
        // AddedAt holds only today's UTC date, its time part zero.
        Assert.All(records, r => Assert.Equal(DateTime.UtcNow.Date, r.AddedAt));
    }

    [Fact]
    public async Task RecentItemsRepositoryAddsThenUpdates()
    {
        var provider = Migrated<RecentItemsContext>();
        var repository = new RecentItemsRepository(provider);
        // For an unknown user a new empty list comes back unsaved, so the table stays empty.
        var items = await repository.GetRecentItems("mariner");
        Assert.Empty(items!.Features);
        Assert.Equal(0, provider.GetRequiredService<RecentItemsContext>().RecentItems.Count());

        // The first Save inserts the list, the second updates that row with the added feature, and
        // a fresh scope reads it back.
        await repository.Save(items);
        var feature = Guid.NewGuid();
        items.Features.Add(feature);
        await repository.Save(items);

        using var scope = services.CreateScope();
        Assert.Equal([feature], (await new RecentItemsRepository(scope.ServiceProvider).GetRecentItems("mariner"))!.Features);
    }

    [Fact]
    public void SettingsAndProgramDataFoldersAreCreated()
    {
        // The nested hidden/shared path checks that missing parent folders are created as well.
        var config = new UserSettingsConfig
        {
            UserSettingsDirectory = Path.Combine(folder, "user"),
            SharedSettingsDirectory = Path.Combine(folder, "shared"),
            HiddenSharedSettingsDirectory = Path.Combine(folder, "hidden", "shared"),
        }.CreateFoldersIfNotExists();
        Assert.True(Directory.Exists(config.UserSettingsDirectory));
        Assert.True(Directory.Exists(config.SharedSettingsDirectory));
        Assert.True(Directory.Exists(config.HiddenSharedSettingsDirectory));

        // A unique name keeps these folders apart from other runs.
        var programData = new ProgramData("ViewerTests-" + Guid.NewGuid());
        var applicationFolder = Path.GetDirectoryName(programData.CellsFolder())!;
        try
        {
            programData.EnsureFolders();
            Assert.True(Directory.Exists(Path.GetDirectoryName(programData.CatalogueDataFilePath())));
            Assert.True(Directory.Exists(programData.CellsFolder()));
        }
        finally
        {
            Directory.Delete(applicationFolder, true);
        }
    }
}
