/*
 * Reply to GetCellUpdateStates, listing per-cell update states, empty by default.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public class CellUpdatesStateResponse : ViewerApiResponse
    {
        public IEnumerable<UpdateState> UpdateStates { get; init; } = [];
    }
}
