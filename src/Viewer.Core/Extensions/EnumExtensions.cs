/*
 * Reads attribute metadata from enum members using reflection. For a ViewerAppTheme value, it
 * finds the matching field and returns its Display name or TypescriptHandle. For any enum type, it
 * searches for the member whose TypescriptHandle equals a given string. A missing member or
 * attribute gives null.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Viewer.Core.Attributes;
using Viewer.Core.Theme;

namespace Viewer.Core.Extensions;
public static class EnumExtensions
{
	public static string? GetDisplayName(this ViewerAppTheme theme)
	{
		var member = GetViewerAppThemeMemberInfo(theme);

		return member is not null
			? member.GetCustomAttribute<DisplayAttribute>()?.Name
			: default;
	}

	public static string? GetTypescriptHandle(this ViewerAppTheme theme)
	{
		var member = GetViewerAppThemeMemberInfo(theme);

		return member is not null
			? member.GetCustomAttribute<TypescriptHandleAttribute>()?.Handle
			: default;
	}

	/// <summary>
	/// Scans every value and returns the first whose handle matches exactly, using case-sensitive
	/// ordinal comparison. If none matches, it returns default(T), which is 0. For ViewerAppTheme,
	/// 0 names no member.
	/// </summary>
	public static T? GetEnumByTypescriptHandle<T>(string typescriptHandle)
		where T : Enum
	{
		var type = typeof(T);
		var enumValues = type.GetEnumValues();

		foreach (var enumValue in enumValues)
		{
			if (enumValue is null || enumValue.ToString() is null)
				continue;

			var member = type.GetMember(enumValue.ToString()!).FirstOrDefault();
			if (member is null)
				continue;

			var attribute = member.GetCustomAttribute<TypescriptHandleAttribute>();
			if (attribute is not null && attribute.Handle == typescriptHandle)
				return (T)enumValue;
		}

		return default;
	}

	/// <summary>
	/// A value that names no member, such as the cast integer 7, has a ToString of digits.
	/// GetMember then finds nothing, so the callers return null.
	/// </summary>
	private static MemberInfo? GetViewerAppThemeMemberInfo(ViewerAppTheme theme)
		=> theme.GetType()
				.GetMember(theme.ToString())
				.FirstOrDefault();
}
