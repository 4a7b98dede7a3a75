/*
 * Assembly-level attribute exposing an integer schema version through a read-only Value.
 */
namespace Viewer.Core.Assembly;
[AttributeUsage(AttributeTargets.Assembly)]
public class AssemblySupportedDataSchemaVersionAttribute(int schemaVersion) : Attribute
	{
		public int Value { get; private set; } = schemaVersion;
	}
