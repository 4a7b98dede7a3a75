/*
 * Entity Framework Core context over recent-item lists, each keyed by user id, set up by injected
 * options.
 */
using Microsoft.EntityFrameworkCore;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.DbContexts;

public class RecentItemsContext(DbContextOptions<RecentItemsContext> options) : DbContext(options)
{
    public DbSet<RecentItemList> RecentItems => Set<RecentItemList>();
}
