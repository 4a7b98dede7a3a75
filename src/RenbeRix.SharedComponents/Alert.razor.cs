/*
 * Draws a Bootstrap-style alert box directly into the render tree, and draws nothing while
 * `Visible` is false. `Show` sets the style, title, message and id and then makes the alert
 * visible. When `AutoDismissAfter` is set, `Show` also starts a background delay that dismisses
 * the alert unless a later `Show` has cancelled it first. `Dismiss` hides the alert and passes
 * `AlertId` to `OnAlertDismissed`. `Title` takes precedence over `TitleContent`, and `Message`
 * takes precedence over `ChildContent`.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Viewer.Core.Alerting;
using Viewer.SharedComponents.Logging;

namespace Viewer.SharedComponents;

public class Alert : ComponentBase {

    [Parameter]
    public RenderFragment? TitleContent { get; set; }

    [Parameter]
    public string Title { get; set; } = string.Empty;

    [Parameter]
    public string Message { get; set; } = string.Empty;

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public AlertCategory Style { get; set; } = AlertCategory.Info;

    [Parameter]
    public string AdditionalClassNames { get; set; } = string.Empty;

    /// <summary>
    /// Milliseconds handed to `Task.Delay` after each `Show`; null leaves the alert up until it is
    /// dismissed.
    /// </summary>
    [Parameter]
    public int? AutoDismissAfter { get; set; } = null;

    [Parameter]
    public Guid? AlertId { get; set; } = null;

    [Parameter]
    public EventCallback<Guid?> OnAlertDismissed { get; set; } = new();

    [Parameter]
    public bool UserDismissable { get; set; } = true;

    [Parameter]
    public bool Visible { get; set; } = false;

    [Parameter]
    public bool Inline { get; set; } = false;

    [Inject]
    private ILogger<Alert> logger { get; set; } = null!;

    /// <summary>
    /// Cancellation source for the timer of the most recent `Show`; the next `Show` cancels it
    /// before creating a new one.
    /// </summary>
    private CancellationTokenSource? autoDismiss;

    private string StyleClassName => Style.ToString().ToLower();

    private int zIndex {
        get {
            // Inline alerts stay in the normal stacking order, while other alerts get 99999 so
            // they sit above the page content.
            return Inline ? 1 : 99999;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        // A hidden alert emits no elements, so its content leaves the DOM rather than being styled
        // invisible.
        if (!Visible) {
            return;
        }

        builder.OpenElement(0, "div");
        // For example, `Style` Warning with no extra classes gives "alert alert-warning mt-2
        // prevent-select ".
        builder.AddAttribute(1, "class", "alert alert-" + StyleClassName + " mt-2 prevent-select " + AdditionalClassNames);
        builder.AddAttribute(2, "style", "z-index: " + zIndex.ToString());

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "d-flex");

        // At most one icon is drawn because `Style` holds a single value.
        if (Style == AlertCategory.Success) {
            builder.AddMarkupContent(5, "<span class=\"alert-icon me-2\">check_circle</span>");
        }
        if (Style == AlertCategory.Info) {
            builder.AddMarkupContent(6, "<span class=\"alert-icon me-2\">info</span>");
        }
        if (Style == AlertCategory.Warning) {
            builder.AddMarkupContent(7, "<span class=\"alert-icon me-2\">warning</span>");
        }
        if (Style == AlertCategory.Danger) {
            builder.AddMarkupContent(8, "<span class=\"alert-icon me-2\">error</span>");
        }

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "flex-fill");

        // `TitleContent` is used only when `Title` is null or empty.
        if (string.IsNullOrEmpty(Title)) {
            builder.OpenElement(11, "div");
            builder.AddContent(12, TitleContent);
            builder.CloseElement();
        } else {
            builder.OpenElement(13, "h6");
            builder.AddAttribute(14, "class", "alert-heading");
            builder.AddContent(15, Title);
            builder.CloseElement();
        }

        builder.OpenElement(16, "div");
        if (string.IsNullOrEmpty(Message)) {
            builder.AddContent(17, ChildContent);
        } else {
            // `Message` is cast to `MarkupString`, so it is inserted as HTML rather than escaped
            // text.
            builder.AddContent(18, (MarkupString)Message);
        }
        builder.CloseElement();

        builder.CloseElement();

        if (UserDismissable) {
            builder.OpenElement(19, "button");
            builder.AddAttribute(20, "type", "button");
            builder.AddAttribute(21, "class", "btn-close ms-auto");
            builder.AddAttribute(22, "aria-label", "Close");
            builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Dismiss));
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    private async Task SetVisible(bool visible) {
        Visible = visible;
        // Marshals onto the renderer's dispatcher, because the auto-dismiss timer calls this from
        // a thread-pool task.
        await InvokeAsync(StateHasChanged).ConfigureAwait(false);
    }

    public async Task Dismiss() {
        await SetVisible(false);
        // Runs after the alert is hidden and passes `AlertId`, which may be null.
        await OnAlertDismissed.InvokeAsync(AlertId);
    }

    public async Task Show(AlertCategory style = AlertCategory.Info, string title = "", string message = "", Guid? alertId = null) {
        UILog.AlertShown(logger, style.ToString(), title, message);

        // A newer alert replaces the one shown, and with it that one's pending auto-dismiss.
        autoDismiss?.Cancel();
        Style = style;
        Title = title;
        Message = message;
        AlertId = alertId;
        await SetVisible(true).ConfigureAwait(false);

        if (AutoDismissAfter.HasValue) {
            // The lambda captures this local, so it checks its own token and not the field that a
            // later `Show` may overwrite.
            var cancellation = autoDismiss = new CancellationTokenSource();

            // Wait the configured delay before hiding the alert.
            _ = Task.Run(async () => {
                // A cancel during the wait makes `Task.Delay` throw `OperationCanceledException`,
                // which ends the discarded task without dismissing.
                await Task.Delay(AutoDismissAfter!.Value, cancellation.Token);
                // Checks again on the dispatcher, in case `Show` cancelled after the delay had
                // already finished.
                await InvokeAsync(() => cancellation.IsCancellationRequested ? Task.CompletedTask : Dismiss()).ConfigureAwait(false);
            });
        }
    }

    public bool IsDisplaying() {
        return Visible;
    }
}
