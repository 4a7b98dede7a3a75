/*
 * Checks small Viewer.Core helpers: colour tint and shade, theme and wizard-page names, handles,
 * routes and startup parameters, and the viewer's date formats.
 */
using System.Globalization;
using Viewer.Core;
using Viewer.Core.Extensions;
using Viewer.Core.Navigation;
using Viewer.Core.Theme;

namespace Viewer.Tests;

public class CoreTests
{
    [Fact]
    public void ColorHelperTintsTowardsWhiteAndShadesTowardsBlack()
    {
        // #336699 = (51, 102, 153): tint 51 + 204 * 0.5 = 153, shade 51 * 0.5 = 25 (truncated), and so on.
        Assert.Equal("#99B2CC", ColorHelper.GetTint("#336699", 0.5));
        // The other channels follow the same rules. The tint's green, 102 + 153 * 0.5 = 178.5,
        // becomes 178 (B2). The shade's blue, 153 * 0.5 = 76.5, becomes 76 (4C).
        Assert.Equal("#19334C", ColorHelper.GetShade("#336699", 0.5));
    }

    [Fact]
    public void ViewerAppThemeNamesHandlesAndStartupParameter()
    {
        Assert.Equal("Dusk", ViewerAppTheme.Dusk.GetDisplayName());
        Assert.Equal("night", ViewerAppTheme.Night.GetTypescriptHandle());
        Assert.Equal(ViewerAppTheme.Dusk, EnumExtensions.GetEnumByTypescriptHandle<ViewerAppTheme>("dusk"));
        // An unknown handle gives the enum's default value instead of throwing.
        Assert.Equal(default, EnumExtensions.GetEnumByTypescriptHandle<ViewerAppTheme>("noon"));
        Assert.Equal("theme:Night", ViewerAppTheme.Night.AsStartupParameter());
    }

    [Fact]
    public void WizardPageRoutesAndStartupParameter()
    {
        Assert.Equal("/manage", WizardPage.Manage.GetRoute());
        Assert.Equal("/activated", WizardPage.LicenceAreas.GetRoute());
        Assert.Equal("page:LicenceAreas", WizardPage.LicenceAreas.AsStartupParameter());
        Assert.Throws<NotSupportedException>(() => ((WizardPage)0).GetRoute());
    }

    [Fact]
    public void DatesUseTheLocalDate()
    {
        // 23:30 local is late enough that reading the date in UTC would give 6 March in zones west
        // of UTC.
        var dto = new DateTimeOffset(new DateTime(2024, 3, 5, 23, 30, 0, DateTimeKind.Local));
        var culture = CultureInfo.CurrentCulture;
        // The invariant culture fixes the day and month names; the finally restores the caller's
        // culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            Assert.Equal("Tuesday, 05 March 2024", dto.ToViewerDateTimeString());
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        Assert.Equal("2024-03-05", dto.GetIsoFormattedShortDate());
    }
}
