/*
 * Contract to read a user's recent item list by id and to save it.
 */
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.Repository;

public interface IRecentItemsRepository
{
    Task<RecentItemList?> GetRecentItems(string userId);

    Task Save(RecentItemList itemList);
}
