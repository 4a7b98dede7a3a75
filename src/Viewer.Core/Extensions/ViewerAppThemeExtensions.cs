/*
 * Builds a startup parameter by prefixing "theme:" to the member name, for example "theme:Night".
 */
using Viewer.Core.Theme;

namespace Viewer.Core.Extensions;
public static class ViewerAppThemeExtensions
{
	public const string parameterPrefix = "theme:";
	public static string AsStartupParameter(this ViewerAppTheme theme)
		=> parameterPrefix + theme.ToString();
}
