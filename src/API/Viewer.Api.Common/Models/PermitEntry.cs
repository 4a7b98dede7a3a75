namespace Viewer.Api.Common.Models
{
    public class PermitEntry
    {
        public Guid LicenceAreaId { get; init; } = Guid.Empty;
        public DateTimeOffset Expiry { get; init; }
        /// <summary>
        /// Licensed is enum value 0, so this initializer keeps an absent status from reading as
        /// Licensed.
        /// </summary>
        public PermitEntryStatus Status { get; init; } = PermitEntryStatus.Unknown;
    }

    public enum PermitEntryStatus
    {
        /// <summary>
        /// Licensed
        /// </summary>
        Licensed,

        Unlicensed,

        CloseToBecomingUnlicensed,

        JustBecameUnlicensed,

        /// <summary>
        /// Just used internally by SDK. This is also the default for this object.
        /// </summary>
        Unknown
    }
}
