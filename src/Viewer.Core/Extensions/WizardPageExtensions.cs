/*
 * Maps wizard pages to startup parameters such as "page:Manage" and to app routes. The route
 * mapping throws NotSupportedException for any page without a case.
 */
using Viewer.Core.Navigation;

namespace Viewer.Core.Extensions;

public static class WizardPageExtensions
{
    public const string parameterPrefix = "page:";

    public static string AsStartupParameter(this WizardPage page)
        => parameterPrefix + page.ToString();

    public static string GetRoute(this WizardPage page)
    {
        return page switch
        {
			WizardPage.Manage => "/manage",
			WizardPage.LicenceAreas => "/activated",
			_ => throw new NotSupportedException($"The wizard page '{page}' is not supported."),
		};
    }
}
