namespace Viewer.DataStore.Models;

/// <summary>
/// The handler types of Viewer.Api.Common.Constants.HandlerTypes.
/// </summary>
public enum HandlerType
{
    /// <summary>
    /// Member names must match Constants.HandlerTypes, so keep both sets aligned.
    /// </summary>
    Licensing,
    Updating
}
