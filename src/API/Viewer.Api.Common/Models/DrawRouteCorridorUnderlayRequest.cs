namespace Viewer.Api.Common.Models
{
    /// <summary>
    /// Width presets for the route corridor underlay.
    /// </summary>
    public enum UnderlayWidth
    {
        /// <summary>Extra extra small width.</summary>
        XXSmall,

        /// <summary>Extra small width.</summary>
        XSmall,

        /// <summary>Small width.</summary>
        Small,

        /// <summary>Medium width.</summary>
        Medium,

        /// <summary>Large width.</summary>
        Large,

        /// <summary>Extra large width.</summary>
        XLarge,

        /// <summary>Extra extra large width.</summary>
        XXLarge
    }

    /// <summary>
    /// Request payload for <see cref="Constants.Actions.DrawRouteCorridorUnderlay"/>.
    /// </summary>
    public class DrawRouteCorridorUnderlayRequest
    {
        /// <summary>
        /// Route waypoints in [lng, lat] order (WGS84).
        /// </summary>
        public double[][] Waypoints { get; init; } = [];

        /// <summary>
        /// Corridor half-width token. One of <see cref="UnderlayWidth"/> (XXSmall, XSmall, Small, Medium, Large, XLarge, XXLarge), or null to leave the viewer state unchanged.
        /// </summary>
        public string? Width { get; init; }

        /// <summary>
        /// Optional day-colour CSS string for the corridor line. When null, the viewer
        /// keeps the current stored value (including the built-in default on first use).
        /// </summary>
        public string? DayColour { get; init; }

        /// <summary>
        /// Optional dusk-colour CSS string for the corridor line. When null, the viewer
        /// keeps the current stored value (including the built-in default on first use).
        /// </summary>
        public string? DuskColour { get; init; }

        /// <summary>
        /// Optional night-colour CSS string for the corridor line. When null, the viewer
        /// keeps the current stored value (including the built-in default on first use).
        /// </summary>
        public string? NightColour { get; init; }

        /// <summary>
        /// Optional corridor opacity applied between this draw and the next. Range: 0.0
        /// (invisible) to 1.0 (opaque). Pass <c>null</c> to leave opacity unchanged.
        /// </summary>
        public double? Opacity { get; set; } = null;
    }
}
