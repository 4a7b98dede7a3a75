/*
 * Tests the internal navigation manager resolved from the registered navigation services. One test
 * checks that a location-changing handler sees the manager unlocked during navigation, that it is
 * locked again afterwards, and that the changed handler receives the final Uri. The other checks
 * that URL matching compares paths but ignores query strings.
 */
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Viewer.Core.Navigation;

namespace Viewer.Tests;

public class NavigationTests : BunitContext
{
    private IInternalNavigationManager Navigation()
    {
        // Registers the services on this test context's own collection, so the resolved manager
        // belongs to this context.
        Services.AddNavigationServices();
        return Services.GetRequiredService<IInternalNavigationManager>();
    }

    [Fact]
    public void NavigateToOpensTheLockOnlyWhileNavigating()
    {
        var navigation = Navigation();
        bool? lockedWhileChanging = null;
        using var registration = navigation.RegisterLocationChangingHandler(_ =>
        {
            lockedWhileChanging = navigation.IsLocked;
            return ValueTask.CompletedTask;
        });
        string? changedTo = null;
        navigation.RegisterLocationChangedHandler((_, e) => changedTo = e.Location);

        navigation.NavigateTo("/manage");

        // If the handler never ran, the value stays null and Assert.False fails, so this also
        // proves the changing handler was called.
        Assert.False(lockedWhileChanging);
        Assert.True(navigation.IsLocked);
        Assert.EndsWith("/manage", navigation.Uri);
        Assert.Equal(navigation.Uri, changedTo);
    }

    [Fact]
    public void UrlMatchingIgnoresTheQueryStringButNotThePath()
    {
        var navigation = Navigation();
        navigation.NavigateTo("/manage?tab=1");

        Assert.True(navigation.AbsoluteUriIsMatchingUrlIrrespectiveOfQueryStringParams("/manage?tab=2"));
        // The relative and absolute forms of the same path both match.
        Assert.True(navigation.AbsoluteUriIsMatchingUrlIrrespectiveOfQueryStringParams(navigation.ToAbsoluteUri("/manage")));
        Assert.False(navigation.AbsoluteUriIsMatchingUrlIrrespectiveOfQueryStringParams("/activated?tab=1"));
    }
}
