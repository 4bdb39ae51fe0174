/*
 * Shows a fixed "Are you sure?" confirmation in a MudBlazor dialog and reports the choice through
 * the dialog result. Ok closes with DialogResult.Ok(true) and Cancel closes the dialog as
 * cancelled, so callers read the Canceled flag on the result rather than a false value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace Litehome.Ui.Components.Dialogs;

public class YesNoDialog : ComponentBase
{
    /// <summary>
    /// Provided by MudBlazor's dialog service when the dialog is opened; both buttons rely on it.
    /// </summary>
    [CascadingParameter] private IMudDialogInstance MudDialog { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The type is namespace-qualified because the property name MudDialog hides it inside this
        // class.
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudText>(2);
            content.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(4, "Are you sure?")));
            content.CloseComponent();
        }));
        builder.AddAttribute(5, "DialogActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<MudButton>(6);
            actions.AddComponentParameter(7, "Color", Color.Error);
            actions.AddComponentParameter(8, "Variant", Variant.Outlined);
            actions.AddComponentParameter(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            actions.AddAttribute(10, "ChildContent", (RenderFragment)(text => text.AddContent(11, "Cancel")));
            actions.CloseComponent();
            actions.AddMarkupContent(12, "\r\n        ");

            actions.OpenComponent<MudButton>(13);
            actions.AddComponentParameter(14, "Color", Color.Success);
            actions.AddComponentParameter(15, "Variant", Variant.Outlined);
            actions.AddComponentParameter(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
            actions.AddAttribute(17, "ChildContent", (RenderFragment)(text => text.AddContent(18, "Ok")));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The result data is the boxed value true; it carries no other information.
    /// </summary>
    private void Submit() => MudDialog.Close(DialogResult.Ok(true));

    private void Cancel() => MudDialog.Cancel();
}
