/*
 * Shows a modal MudBlazor dialog that lets the user rename a HomeMember and report whether the
 * change should be kept. Save closes the dialog with that same Member as its Ok data, while Cancel
 * closes it as cancelled. The render tree is built by hand, so each sequence number is a fixed
 * constant that Blazor's diffing uses to match frames between renders.
 */
using Litehome.Db.Models.Member;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace Litehome.Ui.Components.Dialogs;

public class HomeMemberDialog : ComponentBase
{
    /// <summary>
    /// Supplied by MudBlazor when the component is opened through its dialog service; without it
    /// Submit and Cancel would dereference null.
    /// </summary>
    [CascadingParameter] private IMudDialogInstance MudDialog { get; set; } = null!;

    [Parameter] public required HomeMember Member { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Fully qualified because the simple name MudDialog here refers to the property above.
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudTextField<string>>(2);
            content.AddComponentParameter(3, "Variant", Variant.Outlined);
            content.AddComponentParameter(4, "Label", "Member Name");
            content.AddComponentParameter(5, "Text", Member.Name);
            // Each change is stored in Member as soon as the field reports it, so Cancel leaves
            // those edits in Member.
            content.AddComponentParameter(6, "TextChanged",
                EventCallback.Factory.Create<string>(this, value => Member.Name = value));
            content.CloseComponent();
        }));
        builder.AddAttribute(7, "DialogActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<MudButton>(8);
            actions.AddComponentParameter(9, "Color", Color.Error);
            actions.AddComponentParameter(10, "Variant", Variant.Outlined);
            actions.AddComponentParameter(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            actions.AddAttribute(12, "ChildContent", (RenderFragment)(text => text.AddContent(13, "Cancel")));
            actions.CloseComponent();
            actions.AddMarkupContent(14, "\r\n        ");

            actions.OpenComponent<MudButton>(15);
            actions.AddComponentParameter(16, "Color", Color.Success);
            actions.AddComponentParameter(17, "Variant", Variant.Outlined);
            actions.AddComponentParameter(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
            actions.AddAttribute(19, "ChildContent", (RenderFragment)(text => text.AddContent(20, "Save")));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void Submit() => MudDialog.Close(DialogResult.Ok(Member));

    private void Cancel() => MudDialog.Cancel();
}
