/*
 * Sends one named action with string arguments to the local Viewer Server over a named pipe and
 * reads back a single JSON reply as the requested response type. Each DoAction call opens its own
 * pipe and connects through Connect with a ten-second limit. It then writes an ActionPacket, reads
 * one string reply, deserialises it and closes the pipe. The only state kept between calls is the
 * cancellation token source made by the latest Connect, which Dispose releases.
 */
using Viewer.Api.Common;
using Viewer.Api.Common.Models.Responses;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace Viewer.Api.Client
{
    internal class NamedPipeClient : IDisposable
    {
        private CancellationTokenSource _cancellationTokenSource;
        private bool _disposed = false;

        internal NamedPipeClient() { }

        internal T DoAction<T>(string action, IEnumerable<string> args) where T : ViewerApiResponse
        {
            // "." targets the local machine; Anonymous impersonation lets the server neither
            // identify nor impersonate the client's account.
            using (var pipe = new NamedPipeClientStream(
                ".",
                Constants.PipeName,
                PipeDirection.InOut,
                PipeOptions.None,
                System.Security.Principal.TokenImpersonationLevel.Anonymous))
            {
                try
                {
                    Connect(pipe);
                    
                    // leaveOpen is true so disposing the reader does not close the pipe, which the
                    // outer using owns; ReadString expects the reply as a length-prefixed UTF-8
                    // string.
                    using (BinaryReader reader = new BinaryReader(pipe, Encoding.UTF8, true))
                    {
                        new ActionPacket(action, args).Write(pipe);
                        var responseMessage = reader.ReadString();
                        var response = JsonSerializer.Deserialize<T>(responseMessage);

                        if (response == null)
                        {
                            // This exception is itself caught by the general catch below, so
                            // callers see it as the inner exception of "An error occurred".
                            throw new ViewerApiException("Malformed response from server");
                        }

                        return response;
                    }
                }
                catch (EndOfStreamException ioEx)
                {
                    throw new ViewerApiException("Unexpected disconnection from the Viewer Server.", ioEx);
                }
                catch (Exception e)
                {
                    throw new ViewerApiException("An error occurred", e);
                }
            }
        }

        private void Connect(NamedPipeClientStream pipe)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            // Wait blocks the caller until connected; a timeout or connection failure arrives
            // wrapped in an AggregateException and DoAction's general catch turns it into a
            // ViewerApiException.
            pipe.ConnectAsync(TimeSpan.FromSeconds(10), _cancellationTokenSource.Token).Wait();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _cancellationTokenSource?.Dispose();
                }
                _disposed = true;
            }
        }
    }
}
