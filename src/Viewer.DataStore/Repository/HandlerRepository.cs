/*
 * Upserts program handler entries in HandlerContext keyed by HandlerType, each recording a process
 * name and a program path. AddOrUpdateHandler looks up the row for the type, then either adds a
 * new one or overwrites the found one, and saves once. GetHandler returns null when the type has
 * no entry.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Viewer.DataStore.DbContexts;
using Viewer.DataStore.Models;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.Repository;

/// <summary>
/// Repository for accessing and managing program handling preferences.
/// </summary>
public class HandlerRepository : IHandlerRepository
{
    private readonly IServiceProvider services;

    public HandlerRepository(IServiceProvider services)
    {
        this.services = services;
    }
    
    public async Task AddOrUpdateHandler(string processName,  string programPath, HandlerType type)
    {
        var context = services.GetRequiredService<HandlerContext>();
        var item = await context.Handlers.FirstOrDefaultAsync(h => h.Type == type).ConfigureAwait(false);
        if (item == null)
        {
            await context.AddAsync(new Handler
            {
                Type = type,
                ProgramPath = programPath,
                ProcessName = processName
            }).ConfigureAwait(false);
        }
        else
        {
            // The entity is tracked from the query above, so assigning its properties is enough
            // for SaveChangesAsync to update the row.
            item.ProgramPath = programPath;
            item.ProcessName = processName;
        }

        await context.SaveChangesAsync().ConfigureAwait(false);
    }

    public async Task<Handler?> GetHandler(HandlerType type)
    {
        var context = services.GetRequiredService<HandlerContext>();
        return await context.Handlers.FirstOrDefaultAsync(h => h.Type == type).ConfigureAwait(false);
    }
}
