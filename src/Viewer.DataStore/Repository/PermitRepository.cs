/*
 * Appends encrypted permit strings to LicencingContext and reads them back with the most recent
 * days first.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Viewer.DataStore.DbContexts;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.Repository;

public class PermitRepository : IPermitRepository
{
    private readonly IServiceProvider services;

    public PermitRepository(IServiceProvider services)
    {
        this.services = services;
    }

    public async Task AddRecord(string record)
    {
        var context = services.GetRequiredService<LicencingContext>();
        // Identical strings are stored again as new rows. AddedAt keeps only the UTC date, so
        // records added on the same day share a value and their relative order in GetAllRecords is
        // not fixed by the sort.
        await context.EncryptedPermitRecords.AddAsync(new EncryptedPermitRecord
        {
            AddedAt = DateTime.UtcNow.Date,
            EncryptedPermit = record
        }).ConfigureAwait(false);
        await context.SaveChangesAsync().ConfigureAwait(false);
    }

    public async Task<IEnumerable<EncryptedPermitRecord>> GetAllRecords()
    {
        var context = services.GetRequiredService<LicencingContext>();
        return await context.EncryptedPermitRecords.OrderByDescending(p => p.AddedAt).ToListAsync()
            .ConfigureAwait(false);
    }
}
