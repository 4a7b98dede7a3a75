/*
 * Wizard pages with explicit values starting at 1, so 0 names no page.
 */
namespace Viewer.Core.Navigation;

public enum WizardPage
{
	Manage = 1,
	LicenceAreas = 2,
}
