/*
 * Brings an EF Core database up to date by executing SQL scripts embedded in the assembly.
 * ApplyMigrations asks the context for its pending migration ids, then loads and runs one resource
 * per id in the order returned. If listing pending migrations raises a SQLite error, the database
 * file is copied aside with a .corrupt suffix, deleted, and the query retried, leaving
 * MayBeCorrupt true for the caller.
 */
using System.Data.Common;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Viewer.DataStore
{
    public class SqlMigrations
    {
        private readonly ILogger<SqlMigrations> logger;

        public SqlMigrations(ILogger<SqlMigrations> logger)
        {
            this.logger = logger;
        }
        
        /// <summary>
        /// Reset to false at the start of each ApplyMigrations call and set to true once corruption
        /// recovery starts, even if that recovery later fails.
        /// </summary>
        public bool MayBeCorrupt { get; set; }
        

        private void RenameCorruptDatabase(DbContext context)
        {
            try
            {
                MayBeCorrupt = true;
                var connectionString = new DbConnectionStringBuilder
                {
                    ConnectionString = context.Database.GetDbConnection().ConnectionString
                };

                // A connection string without a data source key yields null, which File.Exists
                // treats as missing, so nothing is backed up or deleted.
                var dataSource = connectionString["data source"] as string;
                var renameTo = dataSource + ".corrupt";

                if (!File.Exists(dataSource))
                {
                    return;
                }

                // File.Copy without overwrite throws when the target exists, so an older backup is
                // removed first and only the latest corrupt copy is kept.
                if (File.Exists(renameTo))
                {
                    File.Delete(renameTo);
                }

                logger.LogInformation("Backing up corrupt database from {FilePath} to {RenameTo}", dataSource,
                    renameTo);
                File.Copy(dataSource, renameTo);
                // After deletion the retry finds no applied migrations, so every script runs again
                // against a fresh database.
                context.Database.EnsureDeleted();
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "An error occured while attempting to rename the corrupt database");
                throw;
            }
        }

        private string[] GetPendingMigrations(DbContext context)
        {
            string[] pendingMigrations;
            // If the SQlite database has become corrupt and we can't query the pending migration set we are in deep trouble,
            // best option is to rename the corrupt file and start afresh
            try
            { 
                pendingMigrations = context.Database.GetPendingMigrations().ToArray();
            }
            catch (Microsoft.Data.Sqlite.SqliteException ex)
            {
                logger.LogError(ex, "Failed to get pending migrations");
                RenameCorruptDatabase(context);
                // A second failure here is not caught and propagates out of ApplyMigrations.
                pendingMigrations = context.Database.GetPendingMigrations().ToArray();
            }

            return pendingMigrations;
        }

        public bool ApplyMigrations(DbContext context, string contextName)
        {
            MayBeCorrupt = false;
            
            var pendingMigrations = GetPendingMigrations(context);

            if (pendingMigrations.Length == 0)
            {
                logger.LogInformation("No pending {Name} migrations found", contextName);
                return false;
            }

            var assembly = Assembly.GetExecutingAssembly();

            try
            {
                foreach (var migration in pendingMigrations)
                {
                    logger.LogInformation("Running {Folder} migration {Name}", contextName, migration);

                    // For an assembly named App, context name Bookmarks and migration id
                    // 0001_Init, the resource looked up is App.Migrations.Bookmarks.0001_Init.sql.
                    var resourceName = $"{assembly.GetName().Name}.Migrations.{contextName}.{migration}.sql";
                    using var stream = assembly.GetManifestResourceStream(resourceName);
                    if (stream == null)
                    {
                        logger.LogCritical("Could not locate {Folder} migration sql file in resources: {Name}",
                            contextName, migration);
                        throw new InvalidOperationException(
                            "Could not locate migration sql file in resources: " + migration);
                    }

                    using var rdr = new StreamReader(stream);
                    var sql = rdr.ReadToEnd();

                    // Each script runs as one raw command, and nothing here writes EF's migrations
                    // history table, so the script's own SQL decides whether the migration is
                    // still reported as pending next time.
                    var result = context.Database.ExecuteSqlRaw(sql);
                    logger.LogInformation("Executed {Folder} migration {Name} ({Result} row(s) affected)", contextName,
                        migration, result);
                }
            }
            catch (Exception ex)
            {
                // A failure ends the loop: scripts already run stay applied and later ones are
                // skipped, since no transaction wraps them here.
                logger.LogError(ex, "Error while migrating {Folder}", contextName);
                throw;
            }

            // True means at least one script was executed.
            return true;
        }
    }
}
