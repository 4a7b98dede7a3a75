namespace Viewer.Core.Extensions;
public static class DateTimeOffsetExtensions
{
    /// <summary>
    /// Converts to the local time zone first and formats with the current culture's long date
    /// pattern.
    /// </summary>
    public static string ToViewerDateTimeString(this DateTimeOffset dto) =>
        dto.LocalDateTime.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

    /// <summary>
    /// Returns a valid ISO string yyyy-MM-dd for a given date based on the local timezone and will not UTC the date first.
    /// </summary>
    public static string GetIsoFormattedShortDate(this DateTimeOffset dto)
        => dto.LocalDateTime.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
}
