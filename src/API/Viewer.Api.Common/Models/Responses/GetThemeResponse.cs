/*
 * Reply to GetViewerTheme, carrying the viewer's current display theme.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public class GetThemeResponse : ViewerApiResponse
    {
        public ViewerTheme Theme { get; init; }
    }
}
