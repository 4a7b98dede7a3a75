// Stand-in for the ADMIRALTY Digital Viewer, the host program that is not rebuilt here:
// it only starts ViewerApiServer, the stand-in for the viewer's named-pipe API server.
using AdmiraltyDigitalViewer;
using Viewer.Api.Common;

Console.WriteLine("AdmiraltyDigitalViewer stand-in serving the pipe " + Constants.PipeName);
await new ViewerApiServer(Console.Out).RunAsync(CancellationToken.None);
