/*
 * Contract for bookmark folders: look them up by id, by default flag or by name, create, add,
 * update and delete them, count them, and ask whether a feature id is bookmarked.
 */
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.Repository;

public interface IBookmarkRepository
{
    Task<BookmarkFolder?> GetFolder(Guid id);

    Task<BookmarkFolder?> GetDefaultFolder();

    Task<BookmarkFolder> CreateFolder(string folderName, bool defaultFolder = false);

    Task<bool> DeleteFolder(Guid id);

    Task<BookmarkFolder> UpdateFolder(BookmarkFolder folder);

    Task<bool> IsFeatureBookmarked(Guid featureId);

    Task<bool> FolderExists(string name);

    Task<int> FolderCount();

    Task<List<BookmarkFolder>> GetFolders();

    Task UpdateFolders(IEnumerable<BookmarkFolder> folders);

    Task AddFolder(BookmarkFolder folder);
}
