using System.ComponentModel.DataAnnotations;
using Viewer.Core.Attributes;

namespace Viewer.Core.Theme;

/// <remarks>
/// Written explicitly in this verbose way, some attributes are being used in a wacky way while some other ways are placed for potential ways that this enum could be reflected upon for their presence.
/// In this case it's for generating TypeScript bindings based on the enum, where I didn't really want to consider the numeric value what was received from the server
/// but instead to use a similar concept that exists for permit data where we embed strings into the enum values. It's done a little differently but the mechanics should be identical where 
/// relevant. TL;DR - they are explicit on purpose for code generator reusability.
/// 
/// If a user prefers a theme that is maybe not configured well, we can be safe in not sending them to the LA screen where they would have to see the hidden content while navigating to the
/// general settings. We don't need to know the theme in C#, only TS to style accordingly so the only operations these attributes are useful for and, this enum is a bit out of place, but that's fine.
/// </remarks>
public enum ViewerAppTheme
{
	/// <summary>
	/// Handles must stay unique, because GetEnumByTypescriptHandle returns the first match. Values
	/// start at 1, so default(ViewerAppTheme), which is 0, has no display name or handle and is
	/// what a failed handle lookup returns.
	/// </summary>
	[Display(Name = "Day")]
	[TypescriptHandle("day")]
	Day = 1,

	[Display(Name = "Dusk")]
	[TypescriptHandle("dusk")]
	Dusk = 2,

	[Display(Name = "Night")]
	[TypescriptHandle("night")]
	Night = 3
}
