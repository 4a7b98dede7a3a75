/*
 * Database row: an integer key and the activation details, empty by default.
 */
namespace Viewer.DataStore.Models.Entities;

public class Activation
{
    public int Id { get; set; }
    public string ActivationDetails { get; set; } = string.Empty;
}
