/*
 * Lightens or darkens an HTML color string channel by channel. Each public method parses the
 * string with ColorTranslator, adjusts red, green and blue independently with the same factor, and
 * converts the result back to HTML form. Color.FromArgb with three arguments gives an opaque
 * result.
 */
using System.Drawing;

namespace Viewer.Core;
public sealed class ColorHelper
{
	#region Public Methods

	public static string GetTint(string hexColor, double factor)
	{
		var color = ColorTranslator.FromHtml(hexColor);
		var newRed = GetTintAdjustment(color.R, factor);
		var newGreen = GetTintAdjustment(color.G, factor);
		var newBlue = GetTintAdjustment(color.B, factor);

		return ColorTranslator.ToHtml(Color.FromArgb(newRed, newGreen, newBlue));
	}

	/// <summary>
	/// Moves a channel toward 255 by the given fraction and truncates the result. For example, 100
	/// with factor 0.5 gives 100 + 155 × 0.5 = 177.5, which becomes 177.
	/// </summary>
	public static int GetTintAdjustment(byte amount, double factor)
	{
		var convertedAmount = Convert.ToInt32(amount);
		return (int)(convertedAmount + ((255 - convertedAmount) * factor));
	}

	public static string GetShade(string hexColor, double factor)
	{
		var color = ColorTranslator.FromHtml(hexColor);
		var newRed = GetShadeAdjustment(color.R, factor);
		var newGreen = GetShadeAdjustment(color.G, factor);
		var newBlue = GetShadeAdjustment(color.B, factor);

		return ColorTranslator.ToHtml(Color.FromArgb(newRed, newGreen, newBlue));
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// Scales a channel toward 0. For example, 200 with factor 0.25 gives 50. A factor above 1 can
	/// produce values over 255, which Color.FromArgb rejects.
	/// </summary>
	private static int GetShadeAdjustment(byte amount, double factor)
		=> (int)(Convert.ToInt32(amount) * factor);
	#endregion
}
