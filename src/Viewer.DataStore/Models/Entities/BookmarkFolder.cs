/*
 * Bookmark folder row: a GUID key, a name, a default flag, a position, and bookmarked feature ids.
 */
namespace Viewer.DataStore.Models.Entities;

public class BookmarkFolder
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public bool Default { get; set; }
    public int Order { get; set; }
    public List<Guid> Features { get; set; } = [];
}
