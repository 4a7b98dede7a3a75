/*
 * Reply to ingest actions, wrapping an IngestResult that defaults to empty.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public class IngestResponse: ViewerApiResponse
    {
        public IngestResult IngestResult { get; init; } = new();
    }
}
