/*
 * Entity Framework Core context over two sets, activations and encrypted permit records, kept in
 * the one database its injected options name.
 */
using Microsoft.EntityFrameworkCore;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.DbContexts;

public class LicencingContext(DbContextOptions<LicencingContext> options) : DbContext(options)
{
    public DbSet<Activation> Activations => Set<Activation>();
    public DbSet<EncryptedPermitRecord> EncryptedPermitRecords => Set<EncryptedPermitRecord>();
}
