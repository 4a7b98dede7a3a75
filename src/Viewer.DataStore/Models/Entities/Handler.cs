/*
 * Row tying a handler type to the process name and program path registered for it.
 */
namespace Viewer.DataStore.Models.Entities;

public class Handler
{
    public int Id { get; set; }
    public HandlerType Type { get; set; }
    public string ProcessName { get; set; } = string.Empty;
    public string ProgramPath { get; set; } = string.Empty;
}
