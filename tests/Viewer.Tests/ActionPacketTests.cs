/*
 * Tests that an ActionPacket survives a write and read through a stream, and that a packet
 * declaring no strings reads as null.
 */
using Viewer.Api.Common;

namespace Viewer.Tests;

public class ActionPacketTests
{
    [Fact]
    public void WriteThenReadGivesBackTheActionAndArgs()
    {
        using var stream = new MemoryStream();
        // The ü argument checks that a character outside ASCII comes back unchanged.
        new ActionPacket(Constants.Actions.IngestFile, ["/data/GB800001.000", "ü"]).Write(stream);
        stream.Position = 0;

        var packet = ActionPacket.Read(stream);

        Assert.Equal(Constants.Actions.IngestFile, packet!.Action);
        Assert.Equal(["/data/GB800001.000", "ü"], packet.Args);
    }

    [Fact]
    public void APacketOfZeroStringsReadsAsNull()
    {
        // Four zero bytes give a string count of zero whatever the byte order.
        using var stream = new MemoryStream(BitConverter.GetBytes(0));

        Assert.Null(ActionPacket.Read(stream));
    }
}
