// Stand-in for the ADMIRALTY Digital Viewer's API server. The viewer is a whole chart-display program and the host
// of this project's libraries: it is not rebuilt. This server answers ViewerApiClient over the named pipe and keeps
// what it is told in memory while it runs. It draws no chart, reads no cell contents (an S-57 file is taken by its
// name alone), holds no licence authority and accepts no licence.
using System.IO.Pipes;
using System.Text;
using System.Text.Json;
using Viewer.Api.Common;
using Viewer.Api.Common.Models;
using Viewer.Api.Common.Models.Responses;

namespace AdmiraltyDigitalViewer
{
    public class ViewerApiServer
    {
        private readonly TextWriter log;
        private readonly Guid accountId = Guid.NewGuid();
        private readonly Dictionary<string, Cell> cells = new();
        private readonly Dictionary<string, string[]> handlers = new();
        private ViewerTheme theme = ViewerTheme.Day;
        private DrawRouteCorridorUnderlayRequest? routeCorridor;

        public ViewerApiServer(TextWriter log)
        {
            this.log = log;
        }

        /// <summary>
        /// Serves one request per connection on <see cref="Constants.PipeName"/> until cancelled.
        /// </summary>
        public async Task RunAsync(CancellationToken cancellationToken)
        {
            var pipe = NewPipe();
            try
            {
                while (true)
                {
                    await pipe.WaitForConnectionAsync(cancellationToken).ConfigureAwait(false);

                    // The next instance opens before this one closes, so that a client connecting meanwhile is kept.
                    using var connected = pipe;
                    pipe = NewPipe();
                    Serve(connected);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                pipe.Dispose();
            }
        }

        private static NamedPipeServerStream NewPipe()
            => new NamedPipeServerStream(Constants.PipeName, PipeDirection.InOut, 2, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

        private void Serve(NamedPipeServerStream pipe)
        {
            try
            {
                var packet = ActionPacket.Read(pipe);
                var args = packet?.Args.ToArray() ?? [];
                var shownArgs = packet?.Action == Constants.Actions.GetActivationRequest ? args.Take(1).Append("***") : args;
                log.WriteLine(packet?.Action + " " + string.Join(" ", shownArgs));
                var response = Handle(packet?.Action ?? string.Empty, args);

                using var writer = new BinaryWriter(pipe, Encoding.UTF8, true);
                writer.Write(JsonSerializer.Serialize(response, response.GetType()));
            }
            catch (IOException e)
            {
                log.WriteLine("Connection lost: " + e.Message);
            }
        }

        private ViewerApiResponse Handle(string action, string[] args)
        {
            try
            {
                return action switch
                {
                    Constants.Actions.SetViewerTheme => SetViewerTheme(args[0]),
                    Constants.Actions.GetViewerTheme => new GetThemeResponse { Success = true, Theme = theme },
                    Constants.Actions.PositionChart => PositionChart(args[0]),
                    Constants.Actions.DrawRouteCorridorUnderlay => DrawRouteCorridorUnderlay(args[0]),
                    Constants.Actions.ClearRouteCorridorUnderlay => ClearRouteCorridorUnderlay(),
                    Constants.Actions.IngestDirectory => IngestDirectory(args[0]),
                    Constants.Actions.IngestFile => IngestFile(args[0]),
                    Constants.Actions.GetExistingCatalogue => GetExistingCatalogue(),
                    Constants.Actions.GetCellUpdateStates => GetCellUpdateStates(),
                    Constants.Actions.GetActivationRequest => GetActivationRequest(),
                    Constants.Actions.Activate => throw new ViewerApiException("The stand-in viewer holds no licence authority and accepts no licence."),
                    Constants.Actions.GetActivationState => GetActivationState(),
                    Constants.Actions.GetLatestPermitEntries => new PermitEntryResponse { Success = true },
                    Constants.Actions.Deactivate => new DeactivateResponse { Success = true },
                    Constants.Actions.RegisterHandler => RegisterHandler(args[0], [args[1], args[2]]),
                    Constants.Actions.ResetToDefaultHandler => RegisterHandler(args[0], null),
                    _ => throw new ViewerApiException("The viewer does not know the action '" + action + "'."),
                };
            }
            catch (Exception e)
            {
                return new ViewerApiResponse { ErrorMessage = action + " failed: " + e.Message };
            }
        }

        private SetThemeResponse SetViewerTheme(string value)
        {
            if (!Enum.TryParse(value, out ViewerTheme requested) || !Enum.IsDefined(requested))
            {
                throw new ViewerApiException("'" + value + "' is no ViewerTheme.");
            }

            theme = requested;
            return new SetThemeResponse { Success = true };
        }

        private static PositionChartResponse PositionChart(string boundsJson)
        {
            var bounds = JsonSerializer.Deserialize<double[]>(boundsJson)!;
            if (Math.Abs(bounds[0]) > 90 || Math.Abs(bounds[2]) > 90 || Math.Abs(bounds[1]) > 180 || Math.Abs(bounds[3]) > 180)
            {
                throw new ViewerApiException("The bounds " + boundsJson + " lie outside latitude ±90 or longitude ±180.");
            }

            return new PositionChartResponse { Success = true };
        }

        private DrawRouteCorridorResponse DrawRouteCorridorUnderlay(string requestJson)
        {
            var request = JsonSerializer.Deserialize<DrawRouteCorridorUnderlayRequest>(requestJson)!;
            if (request.Waypoints.Length < 2)
            {
                throw new ViewerApiException("A route corridor needs at least two waypoints.");
            }
            if (request.Width is not null && !Enum.GetNames<UnderlayWidth>().Contains(request.Width))
            {
                throw new ViewerApiException("'" + request.Width + "' is no UnderlayWidth.");
            }
            if (request.Opacity is < 0 or > 1)
            {
                throw new ViewerApiException("The opacity " + request.Opacity + " lies outside 0 to 1.");
            }

            routeCorridor = request;
            return new DrawRouteCorridorResponse { Success = true };
        }

        private ClearRouteCorridorResponse ClearRouteCorridorUnderlay()
        {
            routeCorridor = null;
            return new ClearRouteCorridorResponse { Success = true };
        }

        private IngestResponse IngestDirectory(string directory)
        {
            if (!Directory.Exists(directory))
            {
                throw new ViewerApiException("The folder " + directory + " does not exist.");
            }

            return Ingest(Directory.GetFiles(directory, "*", SearchOption.AllDirectories).Order());
        }

        private IngestResponse IngestFile(string filepath)
        {
            if (!File.Exists(filepath))
            {
                throw new ViewerApiException("The file " + filepath + " does not exist.");
            }

            return Ingest([filepath]);
        }

        /// <summary>
        /// Takes the S-57 files, those whose extension is three digits: .000 a base cell, .001 and on its updates.
        /// </summary>
        private IngestResponse Ingest(IEnumerable<string> files)
        {
            var successful = new List<string>();
            var notImported = new List<string>();
            foreach (var file in files)
            {
                var extension = Path.GetExtension(file).TrimStart('.');
                if (extension.Length != 3 || !extension.All(char.IsAsciiDigit))
                {
                    notImported.Add(file);
                    continue;
                }

                var publicId = Path.GetFileNameWithoutExtension(file);
                if (!cells.TryGetValue(publicId, out var cell))
                {
                    cells[publicId] = cell = new Cell();
                }

                var series = int.Parse(extension);
                if (series >= cell.LatestSeries)
                {
                    cell.LatestSeries = series;
                    cell.LastUpdatedAt = DateTimeOffset.UtcNow;
                }
                successful.Add(file);
            }

            return new IngestResponse { Success = true, IngestResult = new IngestResult { SuccessfulFiles = successful, NotImportedFiles = notImported } };
        }

        private CatalogueResponse GetExistingCatalogue()
        {
            var entries = cells.Select(c => new CatalogueEntry { Id = c.Value.Id, PublicId = c.Key, LatestSeries = c.Value.LatestSeries });
            return new CatalogueResponse { Success = true, Catalogue = new Catalogue { Entries = entries.ToList() } };
        }

        private CellUpdatesStateResponse GetCellUpdateStates()
        {
            var states = cells.Values.Where(c => c.LatestSeries > 0)
                .Select(c => new UpdateState { Id = c.Id, SeriesTo = c.LatestSeries, LastUpdatedAt = c.LastUpdatedAt });
            return new CellUpdatesStateResponse { Success = true, UpdateStates = states.ToList() };
        }

        /// <summary>
        /// The request in the shape documented on <see cref="Constants.Actions.GetActivationRequest"/>, for an account with no areas of interest.
        /// </summary>
        private ActivationRequestResponse GetActivationRequest()
        {
            var request = new
            {
                accountId,
                areasOfInterest = Array.Empty<object>(),
                cellStates = Array.Empty<object>(),
                days = 0,
                requestTime = DateTime.UtcNow.ToString("o"),
            };
            return new ActivationRequestResponse { Success = true, Content = Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(request)) };
        }

        private static ActivationStateResponse GetActivationState()
        {
            var state = new ActivationState { Status = ActivationStatus.Invalid, InvalidReason = "Not activated: the stand-in viewer accepts no licence." };
            return new ActivationStateResponse { Success = true, ActivationState = state };
        }

        /// <summary>
        /// Keeps the handler's process name and program path, or with none resets the type to the default handler.
        /// </summary>
        private RegisterHandlerResponse RegisterHandler(string handlerType, string[]? handler)
        {
            if (handlerType is not (Constants.HandlerTypes.Licensing or Constants.HandlerTypes.Updating))
            {
                throw new ViewerApiException("'" + handlerType + "' is no handler type.");
            }

            if (handler is null)
            {
                handlers.Remove(handlerType);
            }
            else
            {
                handlers[handlerType] = handler;
            }
            return new RegisterHandlerResponse { Success = true };
        }

        private sealed class Cell
        {
            public Guid Id { get; } = Guid.NewGuid();
            public int LatestSeries { get; set; }
            public DateTimeOffset LastUpdatedAt { get; set; }
        }
    }
}
