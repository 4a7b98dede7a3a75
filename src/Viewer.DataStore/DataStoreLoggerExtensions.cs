/*
 * Wraps two precompiled LoggerMessage delegates in ILogger extension methods, so callers log
 * directory creation at Information and settings failures at Warning without parsing a message
 * template on each call.
 */
using Microsoft.Extensions.Logging;

namespace Viewer.DataStore;

internal static class DataStoreLoggerExtensions
{
    /// <summary>
    /// Event id 1; the Path placeholder receives the directory string passed by the caller.
    /// </summary>
    private static readonly Action<ILogger,string, Exception?> CreatingDirectoryMessage =
        LoggerMessage.Define<string>(
            LogLevel.Information,
            new EventId(1, nameof(CreatingDirectories)),
            "Creating user settings directory: {Path}");

    private static readonly Action<ILogger,string, Exception?> UserSettingsErrorMessage =
        LoggerMessage.Define<string>(
            LogLevel.Warning,
            new EventId(2, nameof(UserSettingsError)),
            "User settings error {Ex}");
    
    public static void CreatingDirectories(this ILogger logger, string path)
    {
        CreatingDirectoryMessage( logger, path, null);
    }

    /// <summary>
    /// Only message text is taken and null goes in the exception slot, so no stack trace reaches
    /// the log.
    /// </summary>
    public static void UserSettingsError(this ILogger logger, string ex)
    {
        UserSettingsErrorMessage(logger, ex, null);
    }
}
