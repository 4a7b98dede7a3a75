/*
 * Declares a source-generated, Information-level log entry that records an alert's style, title
 * and message.
 */
using Microsoft.Extensions.Logging;

namespace Viewer.SharedComponents.Logging;

internal static partial class UILog {

    [LoggerMessage(Level = LogLevel.Information,
        Message = "User Alerted ({style}): {title} | {message}")]
    internal static partial void AlertShown(ILogger logger,
        string style,
        string title,
        string message);
}
