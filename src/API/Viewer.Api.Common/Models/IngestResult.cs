/*
 * Holds file paths sorted into imported, not imported and failed after an ingest.
 */
namespace Viewer.Api.Common.Models
{
    public class IngestResult
    {
        public IEnumerable<string> SuccessfulFiles { get; init; } = [];
        public IEnumerable<string> NotImportedFiles { get; init; } = [];
        public IEnumerable<string> FailedFiles { get; init; } = [];
    }
}
