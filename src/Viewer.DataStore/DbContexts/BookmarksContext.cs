/*
 * Entity Framework Core context exposing bookmark folders as one set, configured through injected
 * options.
 */
using Microsoft.EntityFrameworkCore;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.DbContexts;

public class BookmarksContext(DbContextOptions<BookmarksContext> options) : DbContext(options)
{
    public DbSet<BookmarkFolder> BookmarkFolders => Set<BookmarkFolder>();
}
