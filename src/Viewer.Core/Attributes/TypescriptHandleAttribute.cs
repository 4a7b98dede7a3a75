namespace Viewer.Core.Attributes;

/// <summary>
/// Refers to a name that the code generator will use when referring to values in Typescript
/// </summary>
/// <remarks>
/// Some groups of values cannot be represented well by objects in TypeScript since they are effectively a value type with extra information (possibly dynamic) associated with them.
/// In these cases an enum is used, and the handle describes the `key` in the object that should be used in Typescript.
/// </remarks>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class TypescriptHandleAttribute(string handle) : Attribute
{
    /// <summary>
    /// Matched with == in GetEnumByTypescriptHandle, so it is ordinal and case-sensitive, and it
    /// should be unique within its enum.
    /// </summary>
    public string Handle { get; private set; } = handle;
}
