/*
 * Recent items of one user, keyed by user id, as a list of feature GUIDs.
 */
using System.ComponentModel.DataAnnotations;

namespace Viewer.DataStore.Models.Entities;

public class RecentItemList
{
    [Key]
    public string UserId { get; set; } = string.Empty;
    public List<Guid> Features { get; set; } = [];
}
