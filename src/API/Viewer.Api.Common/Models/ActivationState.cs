namespace Viewer.Api.Common.Models
{
    public class ActivationState
    {
        /// <summary>
        /// Active is enum value 0, so without this initializer a missing status would read as
        /// Active.
        /// </summary>
        public ActivationStatus Status { get; init; } = ActivationStatus.Unknown;

        public Guid AccountId { get; init; } = Guid.Empty;
        public string ShameText { get; init; } = string.Empty;
        public string InvalidReason { get; init; } = string.Empty;
    }

    /// <summary>
    /// Declaration order sets the numeric values; inserting members shifts them.
    /// </summary>
    public enum ActivationStatus
    {
        /// <summary>
        /// Viewer is activated and permit is valid (or has permit that expires only tomorrow, at which time this state will become Invalid)
        /// </summary>
        Active,

        /// <summary>
        /// Viewer is activated but permit exists and is inactive
        /// </summary>
        Inactive,

        /// <summary>
        /// Viewer is not activated, missing certificate and hasn't got available permits.
        /// </summary>
        Invalid,

        /// <summary>
        /// Just used internally by SDK. This should not be returned by the viewer.
        /// </summary>
        Unknown
    }
}
