/*
 * Contract to register a process name and path for a handler type and fetch it, or null.
 */
using Viewer.DataStore.Models;
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.Repository;

public interface IHandlerRepository
{
    Task AddOrUpdateHandler(string processName, string programPath, HandlerType type);

    Task<Handler?> GetHandler(HandlerType type);
}
