/*
 * EF Core context over handler rows; the provider and database come from injected options.
 */
using Microsoft.EntityFrameworkCore;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.DbContexts;

public class HandlerContext(DbContextOptions<HandlerContext> options) : DbContext(options)
{
    public DbSet<Handler> Handlers => Set<Handler>();
}
