/*
 * Stores a single licence activation string in LicencingContext, resolving the context from the
 * service provider on each call. Writing inserts a row when the table is empty and overwrites the
 * one existing row otherwise; reading returns an empty string when nothing is stored. Both methods
 * throw InvalidDataException when more than one row exists.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Viewer.DataStore.DbContexts;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.Repository;

/// <summary>
/// Repository for accessing and managing licensing related information.
/// </summary>
public class ActivationRepository : IActivationRepository
{
    private readonly IServiceProvider services;

    public ActivationRepository(IServiceProvider services)
    {
        this.services = services;
    }

    public async Task SetActivationDetails(string base64Encoded)
    {
        // All rows are loaded so the count can separate empty, single and duplicate cases before
        // anything is written.
        var context = services.GetRequiredService<LicencingContext>();
        var existingItems = await context.Activations.ToListAsync().ConfigureAwait(false);
        var numberOfItems = existingItems.Count;
        if (numberOfItems == 0)
        {
            await context.Activations.AddAsync(new Activation
            {
                ActivationDetails = base64Encoded
            }).ConfigureAwait(false);
        }
        else
        {
            if (numberOfItems == 1)
            {
                // First() queries again, but EF returns the instance already tracked from the list
                // above, so this assignment is detected by SaveChangesAsync.
                context.Activations.First().ActivationDetails = base64Encoded;
            }
            else
            {
                throw new InvalidDataException(
                    "Database in bad state. There should only ever be one activation in the database");
            }
        }

        await context.SaveChangesAsync().ConfigureAwait(false);
    }
    
    public async Task<string> GetActivationDetails()
    {
        var context = services.GetRequiredService<LicencingContext>();
        var activations =  await context.Activations.ToListAsync().ConfigureAwait(false);
        
        if (activations.Count == 0)
        {
            // No activation saved yet yields an empty string rather than null.
            return string.Empty;
        } 
        if (activations.Count == 1)
        {
            return activations[0].ActivationDetails;
        }
        throw new InvalidDataException("Database in bad state. There should only ever be one activation in the database");

    }
}
