/*
 * Assembly-level attribute exposing an integer edition number through a read-only Value.
 */
namespace Viewer.Core.Assembly;
[AttributeUsage(AttributeTargets.Assembly)]
public class AssemblySupportedEditionAttribute(int edition) : Attribute
	{
		public int Value { get; private set; } = edition;
	}
