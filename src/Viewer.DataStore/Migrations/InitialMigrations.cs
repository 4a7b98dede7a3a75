using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Viewer.DataStore.DbContexts;

namespace Viewer.DataStore.Migrations;

/// <summary>
/// Up stays empty on purpose. The class only makes EF report this ID as pending, and SqlMigrations
/// then runs the embedded script with that name.
/// </summary>
[DbContext(typeof(LicencingContext))]
[Migration("20261210000000_Initial")]
public class LicencingInitial : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // SqlMigrations runs Migrations/LicencingContext/20261210000000_Initial.sql instead of this method.
    }
}

/// <summary>
/// The same ID appears under several contexts. EF groups migrations by their DbContext attribute,
/// so they do not collide.
/// </summary>
[DbContext(typeof(BookmarksContext))]
[Migration("20261210000000_Initial")]
public class BookmarksInitial : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // SqlMigrations runs Migrations/BookmarksContext/20261210000000_Initial.sql instead of this method.
    }
}

[DbContext(typeof(HandlerContext))]
[Migration("20261210000000_Initial")]
public class HandlerInitial : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // SqlMigrations runs Migrations/HandlerContext/20261210000000_Initial.sql instead of this method.
    }
}

[DbContext(typeof(RecentItemsContext))]
[Migration("20261210000000_Initial")]
public class RecentItemsInitial : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // SqlMigrations runs Migrations/RecentItemsContext/20261210000000_Initial.sql instead of this method.
    }
}
