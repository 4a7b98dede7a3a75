/*
 * Reply to DrawRouteCorridorUnderlay, with only success and error fields.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public class DrawRouteCorridorResponse : ViewerApiResponse
    {
    }
}
