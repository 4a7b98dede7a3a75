/*
 * Update progress for one cell: the series reached, the last update time and a cancelled flag.
 */
namespace Viewer.Api.Common.Models
{
    public class UpdateState
    {
        public Guid Id { get; init; } = Guid.Empty;
        public int SeriesTo { get; init; }
        public DateTimeOffset LastUpdatedAt { get; init; }
        public bool IsCancelled { get; init; } = false;
    }
}
