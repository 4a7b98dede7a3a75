namespace Viewer.Api.Common.Models
{
    /// <summary>
    /// The viewer's display theme.
    /// </summary>
    public enum ViewerTheme
    {
        /// <summary>
        /// Values start at 1, so 0 maps to no theme.
        /// </summary>
        Day = 1,
        Dusk = 2,
        Night = 3
    }
}
