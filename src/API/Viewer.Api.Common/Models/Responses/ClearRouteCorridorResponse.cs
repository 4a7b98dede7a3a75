/*
 * Reply to ClearRouteCorridorUnderlay, with only success and error fields.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public class ClearRouteCorridorResponse : ViewerApiResponse
    {
    }
}
