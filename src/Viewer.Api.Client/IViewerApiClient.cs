using System.Collections.Generic;
using Viewer.Api.Common.Models;

namespace Viewer.Api.Client
{
    /// <inheritdoc/>
    public interface IViewerApiClient
    {
        /// <summary>
        /// Position the chart in a bounding box.
        /// </summary>
        /// <param name="topLeftLat">The top left latitude.</param>
        /// <param name="topLeftLon">The top left longitude.</param>
        /// <param name="bottomRightLat">The bottom right latitude.</param>
        /// <param name="bottomRightLon">The bottom right longitude.</param>
        /// <param name="skipAnimation">True to use instant positioning;false to use animation.</param>
        void PositionChart(double topLeftLat, double topLeftLon, double bottomRightLat, double bottomRightLon, bool skipAnimation = false);

        /// <summary>
        /// Draw (or replace) a semi-transparent route corridor underlay covering the given waypoints.
        /// </summary>
        /// <param name="waypoints">The route line as (lat, lon) pairs in drawing order.</param>
        /// <param name="width">The width of the underlay band.</param>
        /// <param name="dayColour">Optional colour for day mode (e.g. "#87CEEB" or "rgb(135, 206, 235)").</param>
        /// <param name="duskColour">Optional colour for dusk mode.</param>
        /// <param name="nightColour">Optional colour for night mode.</param>
        /// <param name="opacity">Optional opacity of the underlay.</param>
        void DrawRouteCorridorUnderlay(
            (double lat, double lon)[] waypoints,
            UnderlayWidth width = UnderlayWidth.Medium,
            string? dayColour = null,
            string? duskColour = null,
            string? nightColour = null,
            double? opacity = null);

        /// <summary>
        /// Clear the viewer's route corridor underlay.
        /// </summary>
        void ClearRouteCorridorUnderlay();

        /// <summary>
        /// Request an activation using this computer's ID.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <returns>The response that the <see cref="Activate(byte[])"/>could expect.</returns>
        /// <exception cref="ViewerApiException"></exception>
        public byte[] GetActivationRequest(string username, string password);

        /// <summary>
        /// Trigger the activation of Viewer using a response from <see cref="GetActivationRequest(string, string)"/>.
        /// </summary>
        /// <param name="activationResponse">A response from <see cref="GetActivationRequest(string, string)"/>.</param>
        /// <exception cref="ViewerApiException"></exception>
        public void Activate(byte[] activationResponse);

        /// <summary>
        /// Get the current <see cref="ActivationState"/>.
        /// <para>
        ///     Intended for use with a UI to determine when to display the <see cref="PermitEntry"/>.
        /// </para>
        /// </summary>
        /// <returns>The current activation state.</returns>
        /// <exception cref="ViewerApiException"></exception>
        public ActivationState GetActivationState();

        /// <summary>
        /// Get the <see cref="PermitEntry"/>s that the Viewer Server knows the end user accepted.
        /// </summary>
        /// <returns>The <see cref="PermitEntry"/>s that the user accepted.</returns>
        /// <exception cref="ViewerApiException"></exception>
        public IEnumerable<PermitEntry> GetLatestPermitEntries();

        /// <summary>
        /// Deactivate Viewer; removing the activation code from local storage.
        /// </summary>
        /// <exception cref="ViewerApiException"></exception>
        public void Deactivate();

        /// <summary>
        /// Get the catalogue of cells that the Viewer Server has knowledge of.
        /// </summary>
        /// <returns>The <see cref="Catalogue"/> of cells.</returns>
        /// <exception cref="ViewerApiException"></exception>
        public Catalogue GetExistingCatalogue();

        /// <summary>
        /// Get the last known <see cref="UpdateState"/> of all cells in the catalogue.
        /// </summary>
        /// <returns>All known cell <see cref="UpdateState"/>s.</returns>
        /// <exception cref="ViewerApiException"></exception>
        public IEnumerable<UpdateState> GetCellUpdateStates();

        /// <summary>
        /// Ingest the contents of all S-57 enc files located in a directory, looking recursively.
        /// <para>
        ///     The files' names must match the usages stated in S-57, i.e: Base: USAGE of 1, Update: USAGE of 2, New Edition:  USAGE of 3, Re-Issue: USAGE of 4. Extension of ".000".
        ///     E.g. Base.000, Update.001, Update.002
        /// </para>
        /// </summary>
        /// <param name="directory">The directory to look in.</param>
        /// <returns>The <see cref="IngestResult"/>.</returns>
        /// <exception cref="ViewerApiException"></exception>
        public IngestResult IngestDirectory(string directory);

        /// <summary>
        /// Ingest the contents of a single S-57 enc file.
        /// <para>
        ///     The files' name must match the usages stated in S-57, i.e: Base: USAGE of 1, Update: USAGE of 2, New Edition:  USAGE of 3, Re-Issue: USAGE of 4. Extension of ".000".
        ///     E.g. Base.000, Update.001, Update.002
        /// </para>
        /// </summary>
        /// <param name="filepath">The filepath.</param>
        /// <returns>The <see cref="IngestResult"/>.</returns>
        /// <exception cref="ViewerApiException"></exception>
        public IngestResult IngestFile(string filepath);

        /// <summary>
        /// Get the current Viewer Theme that the Viewer is using.
        /// </summary>
        /// <returns>The <see cref="ViewerTheme"/>.</returns>
        /// <exception cref="ViewerApiException"></exception>
        public ViewerTheme GetViewerTheme();

        /// <summary>
        /// Set the Viewer Theme.
        /// </summary>
        /// <param name="theme">The <see cref="ViewerTheme"/> to apply.</param>
        /// <exception cref="ViewerApiException"></exception>
        public void SetViewerTheme(ViewerTheme theme);

        /// <summary>
        /// Register a handler to be triggered for an event lifecycle of the Viewer.
        /// </summary>
        /// <param name="handlerType">The <see cref="HandlerType"/>.</param>
        /// <param name="processName">The process name from task manager; composed of the Executable name.</param>
        /// <param name="programPath">Program designated to handle the event.</param>
        /// <exception cref="ViewerApiException"></exception>
        public void RegisterHandler(string handlerType, string processName, string programPath);

        /// <summary>
        /// Reset to the internal default handler for the <see cref="HandlerType"/>.
        /// </summary>
        /// <param name="handlerType">The <see cref="HandlerType"/>.</param>
        /// <exception cref="ViewerApiException"></exception>
        public void ResetToDefaultHandler(string handlerType);
    }
}
