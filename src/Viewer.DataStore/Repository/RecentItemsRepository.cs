using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Viewer.DataStore.DbContexts;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.Repository;

public class RecentItemsRepository : IRecentItemsRepository
{
    private readonly IServiceProvider services;

    public RecentItemsRepository(IServiceProvider services)
    {
        this.services = services;
    }

    /// <summary>
    /// Never returns null. An unknown user gets a fresh empty list, which is not stored until Save
    /// is called.
    /// </summary>
    public async Task<RecentItemList?> GetRecentItems(string userId)
    {
        var context = services.GetRequiredService<RecentItemsContext>();

        var item = await context.RecentItems.FirstOrDefaultAsync(e => e.UserId == userId).ConfigureAwait(false);

        if (item == null)
        {
            item = new RecentItemList();
            item.UserId = userId;
            item.Features = new List<Guid>();
        }

        return item;
    }

    public async Task Save(RecentItemList itemList)
    {
        var context = services.GetRequiredService<RecentItemsContext>();

        var exists = await context.RecentItems.AnyAsync(e => e.UserId == itemList.UserId).ConfigureAwait(false);

        // NOTE: The db context will throw an error if we are trying to insert a record with
        // a existing id. So we need to check if we need to do an update or append
        if (exists)
        {
            // Update marks every property as modified, so the whole list replaces the stored row
            // for that user.
            context.RecentItems.Update(itemList);
        }
        else
        { 
            await context.RecentItems.AddAsync(itemList).ConfigureAwait(false);
        }

        await context.SaveChangesAsync().ConfigureAwait(false);
    }
}
