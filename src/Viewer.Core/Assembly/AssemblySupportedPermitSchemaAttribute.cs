namespace Viewer.Core.Assembly;
/// <summary>
/// Defines the schema version of the permit format that is issued from this release of Viewer.
/// </summary>
/// <remarks>
/// A downstream consumer of the permit format might take dependency on this value to appropriately parse permit data.
/// </remarks>
[AttributeUsage(AttributeTargets.Assembly)]
public class AssemblySupportedPermitSchemaAttribute(int schemaVersion) : Attribute
	{
		/// <summary>
		/// Set only from the constructor argument; an assembly carries at most one value.
		/// </summary>
		public int Value { get; private set; } = schemaVersion;
	}
