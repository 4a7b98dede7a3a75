/*
 * Frames an action name and its string arguments as packets on a stream such as the viewer's named
 * pipe. The format is an Int32 count followed by each string, length-prefixed in UTF-8, with the
 * action first.
 */
using System.IO;
using System.Text;

namespace Viewer.Api.Common
{
    public class ActionPacket
    {
        public ActionPacket(string action, IEnumerable<string> args)
        {
            Action = action;
            Args = args;
        }

        public string Action { get; }
        public IEnumerable<string> Args { get; }

        public static ActionPacket? Read(Stream ioStream)
        {
            var data = new List<string>();
            // leaveOpen is true so the caller's stream stays usable for further packets.
            using (var br = new BinaryReader(ioStream, Encoding.UTF8, true))
            {
                var length = br.ReadInt32();
                for (var i = 0; i < length; i++)
                {
                    data.Add(br.ReadString());
                }
            }

            // A count of zero or less reads no strings, so no packet is returned.
            if (data.Count == 0)
            {
                return null;
            }

            return new ActionPacket(data.First(), data.Skip(1));
        }

        public void Write(Stream ioStream)
        {
            var data = new List<string> { Action };
            data.AddRange(Args);

            using var bw = new BinaryWriter(ioStream, Encoding.UTF8, true);
            bw.Write(data.Count); // length
            foreach (var s in data)
            {
                bw.Write(s);
            }
        }
    }
}
