using System.Text.Json;
using System.Text.Json.Nodes;

namespace Viewer.Api.Common
{
    /// <summary>
    /// Client and viewer share these strings. PipeName includes Environment.UserName, so each user
    /// account gets its own pipe, and a client only reaches a viewer running under the same
    /// account.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Gets the named pipe name statically
        /// This must match the one on the native side!
        /// </summary>
        public static string PipeName => "AdmiraltyDigitalViewer." + Environment.UserName;

        /// <summary>
        /// Each action is sent as element 0 of an ActionPacket. Its value is its own identifier
        /// through nameof, and ViewerApiClient sends nameof of its own method. Renaming either the
        /// constant or the method therefore changes the string on the wire, and the viewer must
        /// still recognise it. Args travel only as strings, so numbers, booleans and objects are
        /// sent as text, JSON or base64.
        /// </summary>
        public static class Actions
        {
            /// <summary>
            /// string[0]: The bridge-client activation state as a string value, and includes the licence request as an object, always in the format:
            /// {
            /// 	"accountId": string (guid),
            /// 	"areasOfInterest": [
            /// 		{
            /// 			"licenceAreaId": string (guid),
            /// 			"licenceSiteId": string (guid),
            /// 			"validUntil": string (UTC iso8601),
            /// 			"date": string (day of activation iso8601),
            /// 			"s": string (licence request)
            /// 		}
            /// 	],
            /// 	"cellStates": [
            /// 		{
            /// 			"id": string (guid),
            /// 			"cellSeriesMax": int,
            /// 			"lastDownloadedAt": string (UTC iso8601)
            /// 		}
            /// 	],
            /// 	"days": int,
            /// 	"requestTime": string (UTC iso8601)
            /// }
            /// Where the object is a JSON string encoded inside string[0]
            /// You might find the Viewer.Api.Common.Models helpful here.
            /// </summary>
            public const string GetActivationRequest = nameof(GetActivationRequest);

            /// <summary>
            /// string[0]: a license as a string value including the entire file contents.
            /// One of the file lines must contain the activation request.
            /// Although this will activate the viewer instance and do nothing else, you should update the licence files afterwards too.
            /// </summary>
            public const string Activate = nameof(Activate);

            /// <summary>
            /// Sent with no args.
            /// </summary>
            public const string Deactivate = nameof(Deactivate);

            public const string ApplyPermit = nameof(ApplyPermit);

            /// <summary>
            /// resp: from viewer, already a filled in Viewer.Api.Common.Models.ActivationState
            /// use JsonSerializer.Deserialize(Encoding.UTF8.GetString(args), ...) to get back the object
            /// Gets the activation state
            /// </summary>
            public const string GetActivationState = nameof(GetActivationState);

            /// <summary>
            /// resp: from viewer, already a filled in Viewer.Api.Common.Models.PermitEntry[]
            /// use JsonSerializer.Deserialize(Encoding.UTF8.GetString(args), ...) to get back the object
            /// Gets the latest permit info that the viewer has downloaded from server
            /// </summary>
            public const string GetLatestPermitEntries = nameof(GetLatestPermitEntries);

            /// <summary>
            /// resp: from viewer, already a filled in Viewer.Api.Common.Models.UpdateState[]
            /// use JsonSerializer.Deserialize(Encoding.UTF8.GetString(args), ...) to get back the object
            /// Gets downloaded update states
            /// </summary>
            public const string GetCellUpdateStates = nameof(GetCellUpdateStates);

            /// <summary>
            /// resp: from viewer, already a filled in Viewer.Api.Common.Models.Catalogue
            /// use JsonSerializer.Deserialize(Encoding.UTF8.GetString(args), ...) to get back the object
            /// Gets the currently loaded catalogue with publication date and available cells
            /// </summary>
            public const string GetExistingCatalogue = nameof(GetExistingCatalogue);

            /// <summary>
            /// string[0]: base64 for a JSON encoded string array of absolute filepaths to a set of cells' updates directories, where their filenames are formatted
            /// `APPLY#{filepath to patch zip}#{filepath to destination}`
            /// </summary>
            public const string ApplyUpdates = nameof(ApplyUpdates);

            /// <summary>
            /// string[0]: The filepath to the new CATALOG.031 file that this call should replace the prior CATALOG.031 with.
            /// resp: from viewer, empty on success
            /// </summary>
            public const string ReplaceCatalogue = nameof(ReplaceCatalogue);

            /// <summary>
            /// string[0]: an absolute filepath to a directory, thats to be searched for S-57 files and passed through to the viewer for import.
            /// resp: from viewer, already a filled in Viewer.Api.Common.Models.IngestResult
            /// use JsonSerializer.Deserialize(Encoding.UTF8.GetString(args), ...) to get back the object
            /// </summary>
            public const string IngestDirectory = nameof(IngestDirectory);

            /// <summary>
            /// string[0]: an absolute filepath to an S-57 file, thats to be passed through to the viewer for import.
            /// </summary>
            public const string IngestFile = nameof(IngestFile);

            /// <summary>
            /// string[0]: can be Viewer.Api.Common.Constants.HandlerTypes.*
            /// string[1]: Base64 encoded Viewer.Api.Common.ActionPacket in one
            /// Registers a URL scheme to forward to this controller client, and the base64 encoded action packet you register will be returned later like:
            /// Passed to this clients as Viewer.Api.Common.ActionPacket with the first args[0] being the full URI to the viewer.
            /// You can forward the action packet anywhere after this, assuming it's lightweight (not large amounts of data, although cells should be transferrable this way too).
            /// </summary>
            public const string RegisterHandler = nameof(RegisterHandler);

            /// <summary>
            /// string[0]: can be Viewer.Api.Common.Constants.HandlerTypes.*
            /// Resets that handler type to the viewer's internal default handler.
            /// </summary>
            public const string ResetToDefaultHandler = nameof(ResetToDefaultHandler);

            /// <summary>
            /// string[0]: Lng (double)
            /// string[1]: Lat (double)
            /// string[2]: (int) Draw as Overlay/UI element, like a lampost
            /// string[3]?: (double) Heading (degrees from N)
            /// string[4]?: (double) Zoom
            /// </summary>
            public const string PositionChart = nameof(PositionChart);

            /// <summary>
            /// string[0]: JSON-serialised `DrawRouteCorridorUnderlayRequest`.
            /// Requests that the viewer replace its route corridor underlay with the
            /// supplied waypoints. The request can carry an `Opacity` (0.0–1.0); pass `null` to
            /// keep the current stored value.
            /// </summary>
            public const string DrawRouteCorridorUnderlay = nameof(DrawRouteCorridorUnderlay);

            /// <summary>
            /// string[0]: Viewer.Api.Common.Models.ViewerTheme integer value
            /// Sets the viewer's display theme for day, dusk or night light conditions.
            /// </summary>
            public const string SetViewerTheme = nameof(SetViewerTheme);


            /// <summary>
            /// Gets the current viewer display theme.
            /// </summary>
            public const string GetViewerTheme = nameof(GetViewerTheme);


            /// <summary>
            /// Removes the app-owned route corridor underlay without affecting PositionMarker.
            /// </summary>
            public const string ClearRouteCorridorUnderlay = nameof(ClearRouteCorridorUnderlay);
        }

        /// <summary>
        /// These values go in string[0] of RegisterHandler and ResetToDefaultHandler. The DataStore
        /// HandlerType enum has the same member names, so adding a type here needs a matching enum
        /// member.
        /// </summary>
        public static class HandlerTypes
        {
            public const string Licensing = nameof(Licensing);
            public const string Updating = nameof(Updating);
        }
    }
}
