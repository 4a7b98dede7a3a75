/*
 * Base reply shape for every viewer action. Callers call AssertSuccess to turn a failed reply into
 * an exception.
 */
using System.Text.Json.Serialization;

namespace Viewer.Api.Common.Models.Responses
{
    /// <summary>
    /// A new response subclass must be listed here, or System.Text.Json fails when serialising it
    /// as ViewerApiResponse.
    /// </summary>
    [JsonDerivedType(typeof(ViewerApiResponse))]
    [JsonDerivedType(typeof(ActivateResponse))]
    [JsonDerivedType(typeof(ActivationStateResponse))]
    [JsonDerivedType(typeof(CatalogueResponse))]
    [JsonDerivedType(typeof(CellUpdatesStateResponse))]
    [JsonDerivedType(typeof(ClearRouteCorridorResponse))]
    [JsonDerivedType(typeof(DeactivateResponse))]
    [JsonDerivedType(typeof(DrawRouteCorridorResponse))]
    [JsonDerivedType(typeof(ActivationRequestResponse))]
    [JsonDerivedType(typeof(IngestResponse))]
    [JsonDerivedType(typeof(PermitEntryResponse))]
    [JsonDerivedType(typeof(PositionChartResponse))]
    [JsonDerivedType(typeof(RegisterHandlerResponse))]
    [JsonDerivedType(typeof(GetThemeResponse))]
    [JsonDerivedType(typeof(SetThemeResponse))]
    public class ViewerApiResponse
    {
        /// <summary>
        /// Defaults to false, so a reply that lacks this field counts as a failure.
        /// </summary>
        public bool Success { get; init; } = false;

        /// <summary>
        /// Throws a ViewerApiException if the response is not successful.
        /// </summary>
        public void AssertSuccess()
        {
            // The thrown message is ErrorMessage, which is empty if the viewer gave no reason.
            if (!Success)
            {
                throw new ViewerApiException(ErrorMessage);
            }
        }

        public string ErrorMessage { get; init; } = string.Empty;
    }
}
