/*
 * Reply to GetLatestPermitEntries, listing permit entries, empty by default.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public class PermitEntryResponse : ViewerApiResponse
    {
        public IEnumerable<PermitEntry> PermitEntries { get; init; } = [];
    }
}
