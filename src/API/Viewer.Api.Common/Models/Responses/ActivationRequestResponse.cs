/*
 * Reply to GetActivationRequest, with the request text in Content.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public class ActivationRequestResponse : ViewerApiResponse
    {
        public string Content { get; init; } = string.Empty;
    }
}
