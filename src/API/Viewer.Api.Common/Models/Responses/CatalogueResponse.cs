/*
 * Reply to GetExistingCatalogue; Catalogue stays null when none is supplied.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public class CatalogueResponse : ViewerApiResponse
    {
        public Catalogue? Catalogue { get; init; } = null;
    }
}
