/*
 * Reply to GetActivationState, with a default state when none is given.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public sealed class ActivationStateResponse : ViewerApiResponse
    {
        public ActivationState ActivationState { get; init; } = new();
    }
}
