/*
 * Implements IViewerApiClient by turning each call into one request through NamedPipeClient and
 * unwrapping the typed reply. Every method passes its own name via nameof as the action, so
 * renaming a public method changes the action the server receives. Arguments travel as a list of
 * strings: plain values through ToString, structured ones as JSON, binary ones as Base64. Each
 * reply is checked with AssertSuccess before any payload is returned, and every call opens a fresh
 * pipe connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Viewer.Api.Common;
using Viewer.Api.Common.Models;
using Viewer.Api.Common.Models.Responses;

namespace Viewer.Api.Client
{
    /// <inheritdoc/>
    public class ViewerApiClient : IViewerApiClient, IDisposable
    {
        /// <summary>
        /// Owned by this instance and released in Dispose.
        /// </summary>
        private readonly NamedPipeClient PipeClient = new NamedPipeClient();

        /// <summary>
        /// Enums serialise as camelCase strings, with integer values still accepted when reading,
        /// and indentation adds line breaks; only the bounds in PositionChart are serialised with
        /// these options.
        /// </summary>
        private static JsonSerializerOptions JsonSerializerOptions { get; } = new JsonSerializerOptions
        {
            WriteIndented = true,
            Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter(System.Text.Json.JsonNamingPolicy.CamelCase, true) }
        };

        /// <inheritdoc/>
        public void PositionChart(double topLeftLat, double topLeftLon, double bottomRightLat, double bottomRightLon, bool skipAnimation = false)
        {
            // Bounds go as a four-number JSON array in argument order, e.g. 51.5, -0.2, 51.4, 0.1
            // becomes [51.5, -0.2, 51.4, 0.1] over indented lines; skipAnimation goes as "True" or
            // "False".
            var boundsJson = JsonSerializer.Serialize(new[] { topLeftLat, topLeftLon, bottomRightLat, bottomRightLon }, JsonSerializerOptions);
            PipeClient.DoAction<PositionChartResponse>(nameof(PositionChart), new List<string>(new[] { boundsJson, skipAnimation.ToString() })).AssertSuccess();
        }

        /// <inheritdoc/>
        public void DrawRouteCorridorUnderlay(
            (double lat, double lon)[] waypoints,
            UnderlayWidth width = UnderlayWidth.Medium,
            string? dayColour = null,
            string? duskColour = null,
            string? nightColour = null,
            double? opacity = null)
        {
            // Tuples are rewritten as two-element arrays because System.Text.Json skips fields by
            // default and tuple items are fields, so (lat, lon) would serialise as an empty
            // object. Width goes as the enum member name, e.g. "Medium", and unset colours and
            // opacity are sent as JSON null under default options.
            var request = new DrawRouteCorridorUnderlayRequest
            {
                Waypoints = waypoints.Select(wp => new[] { wp.lat, wp.lon }).ToArray(),
                Width = width.ToString(),
                DayColour = dayColour,
                DuskColour = duskColour,
                NightColour = nightColour,
                Opacity = opacity,
            };

            PipeClient.DoAction<DrawRouteCorridorResponse>(
                nameof(DrawRouteCorridorUnderlay),
                new[] { JsonSerializer.Serialize(request) }).AssertSuccess();
        }

        /// <inheritdoc/>
        public void ClearRouteCorridorUnderlay()
        {
            PipeClient.DoAction<ClearRouteCorridorResponse>(nameof(ClearRouteCorridorUnderlay), Array.Empty<string>()).AssertSuccess();
        }

        /// <inheritdoc/>
        public byte[] GetActivationRequest(string username, string password)
        {
            // Blank or whitespace-only credentials are rejected here, before any pipe connection
            // is made.
            if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
            {
                throw new ViewerApiException("Username or password was empty");
            }

            var resp = PipeClient.DoAction<ActivationRequestResponse>(nameof(GetActivationRequest), new List<string>(new[] { username, password }));
            resp.AssertSuccess();

            // The server's Content is Base64 text; it is decoded into the raw bytes that are later
            // handed back to Activate.
            return EncodeToBytes(resp.Content);
        }

        /// <inheritdoc/>
        public void Activate(byte[] activationResponse)
        {
            // Reverses the decoding in GetActivationRequest, sending the bytes back as Base64
            // text.
            PipeClient.DoAction<ActivateResponse>(nameof(Activate), new List<string>(new[] { TryEncodeToString(activationResponse) })).AssertSuccess();
        }

        /// <inheritdoc/>
        public void Deactivate()
        {
            PipeClient.DoAction<DeactivateResponse>(nameof(Deactivate), Array.Empty<string>()).AssertSuccess();
        }

        /// <inheritdoc/>
        public ActivationState GetActivationState()
        {
            var resp = PipeClient.DoAction<ActivationStateResponse>(nameof(GetActivationState), Array.Empty<string>());
            resp.AssertSuccess();

            return resp.ActivationState;
        }

        /// <inheritdoc/>
        public IEnumerable<PermitEntry> GetLatestPermitEntries()
        {
            var resp = PipeClient.DoAction<PermitEntryResponse>(nameof(GetLatestPermitEntries), Array.Empty<string>());
            resp.AssertSuccess();

            return resp.PermitEntries;
        }

        /// <inheritdoc/>
        public IEnumerable<UpdateState> GetCellUpdateStates()
        {
            var resp = PipeClient.DoAction<CellUpdatesStateResponse>(nameof(GetCellUpdateStates), Array.Empty<string>());
            resp.AssertSuccess();

            return resp.UpdateStates;
        }

        /// <inheritdoc/>
        public Catalogue GetExistingCatalogue()
        {
            var resp = PipeClient.DoAction<CatalogueResponse>(nameof(GetExistingCatalogue), Array.Empty<string>());
            resp.AssertSuccess();

            return resp.Catalogue;
        }

        /// <inheritdoc/>
        public IngestResult IngestDirectory(string directory)
        {
            var resp = PipeClient.DoAction<IngestResponse>(nameof(IngestDirectory), new List<string>(new[] { directory }));
            resp.AssertSuccess();

            return resp.IngestResult;
        }

        /// <inheritdoc/>
        public IngestResult IngestFile(string filepath)
        {
            var resp = PipeClient.DoAction<IngestResponse>(nameof(IngestFile), new List<string>(new[] { filepath }));
            resp.AssertSuccess();

            return resp.IngestResult;
        }

        /// <inheritdoc/>
        public void RegisterHandler(string handlerType, string processName, string programPath)
        {
            PipeClient.DoAction<RegisterHandlerResponse>(nameof(RegisterHandler), new List<string>(new[] { handlerType, processName, programPath })).AssertSuccess();
        }

        /// <inheritdoc/>
        public void ResetToDefaultHandler(string handlerType)
        {
            // Reuses RegisterHandlerResponse as the reply type for the reset action.
            PipeClient.DoAction<RegisterHandlerResponse>(nameof(ResetToDefaultHandler), new List<string>(new[] { handlerType })).AssertSuccess();
        }

        /// <inheritdoc/>
        public ViewerTheme GetViewerTheme()
        {
            var resp = PipeClient.DoAction<GetThemeResponse>(nameof(GetViewerTheme), Array.Empty<string>());
            resp.AssertSuccess();

            return resp.Theme;
        }

        /// <inheritdoc/>
        public void SetViewerTheme(ViewerTheme theme)
        {
            // The theme travels as its enum member name.
            PipeClient.DoAction<SetThemeResponse>(nameof(SetViewerTheme), new List<string>(new[] { theme.ToString() })).AssertSuccess();
        }

        private static byte[] EncodeToBytes(string sIn)
        {
            return Convert.FromBase64String(sIn);
        }

        private static string TryEncodeToString(byte[] bIn)
        {
            return Convert.ToBase64String(bIn);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Releases the pipe client's cancellation token source; no pipe stays open between
            // calls, so nothing else needs closing.
            PipeClient.Dispose();
            GC.SuppressFinalize(this); // Suppress finalization since we have disposed resources explicitly.
        }
    }
}
