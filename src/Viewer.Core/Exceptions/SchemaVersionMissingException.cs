/*
 * Exception subclass that only passes an optional message to the base constructor.
 */
namespace Viewer.Core.Exceptions;
public class SchemaVersionMissingException(string? msg = null) : Exception(msg)
	{ }
