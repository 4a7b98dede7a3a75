/*
 * Renders the Alert component with bUnit and checks three things: Show draws an alert styled by
 * its category; the close button or an auto-dismiss delay hides it and reports the alert's id
 * through OnAlertDismissed; and showing again restarts that delay.
 */
using Bunit;
using Viewer.Core.Alerting;
using Viewer.SharedComponents;

namespace Viewer.Tests;

public class AlertTests : BunitContext
{
    [Fact]
    public async Task ShowRendersTheAlertAndCloseDismissesIt()
    {
        Guid? dismissedId = null;
        var cut = Render<Alert>(p => p.Add(a => a.OnAlertDismissed, id => dismissedId = id));
        // Before Show is called the component renders no markup.
        Assert.Empty(cut.Markup);

        var alertId = Guid.NewGuid();
        // Show runs through InvokeAsync so that it changes component state on the renderer's
        // dispatcher.
        await cut.InvokeAsync(() => cut.Instance.Show(AlertCategory.Warning, "Low memory", "Close some charts", alertId));

        Assert.True(cut.Instance.IsDisplaying());
        Assert.StartsWith("alert alert-warning ", cut.Find("div").GetAttribute("class"));
        Assert.Equal("warning", cut.Find(".alert-icon").TextContent);
        Assert.Equal("Low memory", cut.Find("h6.alert-heading").TextContent);
        Assert.Contains("Close some charts", cut.Markup);

        cut.Find("button.btn-close").Click();

        Assert.False(cut.Instance.IsDisplaying());
        Assert.Empty(cut.Markup);
        Assert.Equal(alertId, dismissedId);
    }

    [Fact]
    public async Task AutoDismissAfterHidesTheAlertByItself()
    {
        var cut = Render<Alert>(p => p.Add(a => a.AutoDismissAfter, 50));

        await cut.InvokeAsync(() => cut.Instance.Show(AlertCategory.Info, "Saved"));

        // WaitForAssertion retries until the 50 ms timer has hidden the alert, for up to five
        // seconds.
        cut.WaitForAssertion(() => Assert.False(cut.Instance.IsDisplaying()), TimeSpan.FromSeconds(5));
        Assert.Empty(cut.Markup);
    }

    [Fact]
    public async Task ShowingAgainRestartsTheAutoDismissDelay()
    {
        var second = Guid.NewGuid();
        var shown = new System.Diagnostics.Stopwatch();
        var dismissedAfter = new TaskCompletionSource<long>();
        // Only the second alert's dismissal completes the task, so the first alert cannot end the
        // wait.
        var cut = Render<Alert>(p => p.Add(a => a.AutoDismissAfter, 500)
            .Add(a => a.OnAlertDismissed, id => { if (id == second) dismissedAfter.TrySetResult(shown.ElapsedMilliseconds); }));
        await cut.InvokeAsync(() => cut.Instance.Show(AlertCategory.Info, "Saved", alertId: Guid.NewGuid()));
        await Task.Delay(250);

        shown.Start();
        await cut.InvokeAsync(() => cut.Instance.Show(AlertCategory.Info, "Saved again", alertId: second));

        // The first alert was 250 ms into its 500 ms delay when the second was shown. Had the
        // delay not restarted, the second alert would go after about 250 ms, so at least 450 ms
        // shows that a full new delay ran.
        Assert.InRange(await dismissedAfter.Task.WaitAsync(TimeSpan.FromSeconds(5)), 450, 5000);
    }
}
