/*
 * Reads and writes bookmark folders in BookmarksContext, resolving the context from the service
 * provider at the start of each method. A folder has a Guid id, a name, a default flag, an integer
 * sort order and a collection of feature ids. New folders from CreateFolder and AddFolder are
 * placed after the current highest order. Lookups by id or by default flag return null when
 * nothing matches, and DeleteFolder reports a missing folder with false instead of throwing.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Viewer.DataStore.DbContexts;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.Repository;

public class BookmarkRepository : IBookmarkRepository
{
    private readonly IServiceProvider services;

    public BookmarkRepository(IServiceProvider services)
    {
        this.services = services;
    }

    public async Task<BookmarkFolder?> GetFolder(Guid id)
    {
        var context = services.GetRequiredService<BookmarksContext>();

        return await context.BookmarkFolders.FirstOrDefaultAsync(e => e.Id.Equals(id)).ConfigureAwait(false);
    }

    public async Task<BookmarkFolder?> GetDefaultFolder()
    {
        var context = services.GetRequiredService<BookmarksContext>();

        // If several folders have Default set, whichever one the database returns first is used;
        // no ordering is applied.
        return await context.BookmarkFolders.FirstOrDefaultAsync(e => e.Default).ConfigureAwait(false);
    }

    public async Task<BookmarkFolder> CreateFolder(string folderName, bool defaultFolder = false)
    {
        var context = services.GetRequiredService<BookmarksContext>();

        // The nullable cast makes MaxAsync yield null on an empty table instead of throwing, so
        // the first folder gets order 1; with existing orders 1, 2 and 5 the new folder gets 6.
        var sortOrder = (await context.BookmarkFolders.MaxAsync(e => (int?)e.Order).ConfigureAwait(false) ?? 0) + 1;

        var created = context.BookmarkFolders.Add(new BookmarkFolder
        {
            Id = Guid.NewGuid(),
            Name = folderName,
            Default = defaultFolder,
            Order = sortOrder
        });
        await context.SaveChangesAsync().ConfigureAwait(false);
        return created.Entity;
    }

    public async Task<bool> DeleteFolder(Guid id)
    {
        var context = services.GetRequiredService<BookmarksContext>();

        var folder = await context.BookmarkFolders.FirstOrDefaultAsync(e => e.Id.Equals(id)).ConfigureAwait(false);
        if (folder == null)
        {
            return false;
        }

        context.BookmarkFolders.Remove(folder);
        await context.SaveChangesAsync().ConfigureAwait(false);
        return true;
    }

    /// <summary>
    /// Update attaches the passed object and marks it modified, so every property it carries is
    /// written back; the returned entity is that same tracked instance.
    /// </summary>
    public async Task<BookmarkFolder> UpdateFolder(BookmarkFolder folder)
    {
        var context = services.GetRequiredService<BookmarksContext>();

        var updated = context.Update(folder).Entity;

        await context.SaveChangesAsync().ConfigureAwait(false);
        return updated;
    }

    public async Task<bool> IsFeatureBookmarked(Guid featureId)
    {
        var context = services.GetRequiredService<BookmarksContext>();

        // Searches the feature collections of all folders; which folder holds the id is not
        // reported.
        return await context.BookmarkFolders.AnyAsync(e => e.Features.Contains(featureId)).ConfigureAwait(false);
    }

    public async Task<bool> FolderExists(string name)
    {
        var context = services.GetRequiredService<BookmarksContext>();

        // The comparison runs in the database, so case handling follows the database's string
        // comparison.
        return await context.BookmarkFolders.AnyAsync(e => e.Name == name).ConfigureAwait(false);
    }

    public async Task<int> FolderCount()
    {
        var context = services.GetRequiredService<BookmarksContext>();

        return await context.BookmarkFolders.CountAsync().ConfigureAwait(false);
    }

    public async Task<List<BookmarkFolder>> GetFolders()
    {
        var context = services.GetRequiredService<BookmarksContext>();
        return await context.BookmarkFolders.ToListAsync().ConfigureAwait(false);
    }

    public async Task UpdateFolders(IEnumerable<BookmarkFolder> folders)
    {
        var context = services.GetRequiredService<BookmarksContext>();
        context.BookmarkFolders.UpdateRange(folders);
        await context.SaveChangesAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Unlike CreateFolder, this changes the caller's object: any id, default flag or order it held
    /// is replaced with a new Guid, false and the next sort position.
    /// </summary>
    public async Task AddFolder(BookmarkFolder folder)
    {
        var context = services.GetRequiredService<BookmarksContext>();

        var sortOrder = (await context.BookmarkFolders.MaxAsync(e => (int?)e.Order).ConfigureAwait(false) ?? 0) + 1;

        folder.Id = Guid.NewGuid();
        folder.Default = false;
        folder.Order = sortOrder;

        await context.AddAsync(folder).ConfigureAwait(false);
        await context.SaveChangesAsync().ConfigureAwait(false);
    }
}
