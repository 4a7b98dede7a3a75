/*
 * Row of one stored encrypted permit with the time it was added.
 */
namespace Viewer.DataStore.Models.Entities;

public class EncryptedPermitRecord
{
    public int Id { get; set; }
    public DateTime AddedAt { get; set; }
    public string EncryptedPermit { get; set; } = string.Empty;
}
