/*
 * Shows a modal MudBlazor dialog for editing an ITransaction's name, amount and payment frequency,
 * with a read-only monthly amount beside them. Each input's change callback writes directly into
 * Item; because the callbacks are created with this component as receiver, the component
 * re-renders afterwards and the monthly figure is read again. Save closes the dialog with Item as
 * its Ok data and Cancel closes it as cancelled, leaving any edits already written into Item.
 * Frames use fixed sequence numbers so Blazor's diff can match them across renders.
 */
using Litehome.Common.Enum;
using Litehome.Interfaces.Dialogs;
using Litehome.Interfaces.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace Litehome.Ui.Components.Dialogs;

public class TransactionDialog : ComponentBase, IEditDialog<ITransaction>
{
    /// <summary>
    /// Cascaded by MudBlazor when the dialog is opened through its dialog service; Submit and
    /// Cancel need it to be set.
    /// </summary>
    [CascadingParameter] private IMudDialogInstance MudDialog { get; set; } = null!;

    [Parameter] public required ITransaction Item { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Qualified with the namespace since MudDialog alone would name the property.
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudTextField<string>>(2);
            content.AddComponentParameter(3, "Variant", Variant.Outlined);
            content.AddComponentParameter(4, "Label", "Transaction Name");
            content.AddComponentParameter(5, "Text", Item.Name);
            content.AddComponentParameter(6, "TextChanged",
                EventCallback.Factory.Create<string>(this, value => Item.Name = value));
            content.CloseComponent();
            // A whitespace text node keeps the fields from touching in the markup; the buttons
            // below are separated the same way.
            content.AddMarkupContent(7, "\r\n        ");

            content.OpenComponent<MudNumericField<decimal>>(8);
            content.AddComponentParameter(9, "Variant", Variant.Outlined);
            content.AddComponentParameter(10, "Label", "Amount");
            content.AddComponentParameter(11, "Value", Item.Amount);
            content.AddComponentParameter(12, "ValueChanged",
                EventCallback.Factory.Create<decimal>(this, value => Item.Amount = value));
            content.CloseComponent();
            content.AddMarkupContent(13, "\r\n        ");

            content.OpenComponent<MudSelect<PaymentCycle>>(14);
            content.AddComponentParameter(15, "Variant", Variant.Outlined);
            content.AddComponentParameter(16, "Label", "Frequency");
            content.AddComponentParameter(17, "Value", Item.PaymentCycle);
            content.AddComponentParameter(18, "ValueChanged",
                EventCallback.Factory.Create<PaymentCycle>(this, value => Item.PaymentCycle = value));
            content.AddAttribute(19, "ChildContent", (RenderFragment)(options =>
            {
                // Enum.GetValues returns every declared PaymentCycle, so new members appear as
                // options without changes here; each pass reuses sequence numbers 20 to 23, so
                // options are diffed by position.
                foreach (var cycle in Enum.GetValues<PaymentCycle>())
                {
                    options.OpenComponent<MudSelectItem<PaymentCycle>>(20);
                    options.AddComponentParameter(21, "Value", cycle);
                    // AddContent with the enum value renders its name via ToString.
                    options.AddAttribute(22, "ChildContent", (RenderFragment)(label => label.AddContent(23, cycle)));
                    options.CloseComponent();
                }
            }));
            content.CloseComponent();
            content.AddMarkupContent(24, "\r\n        ");

            content.OpenComponent<MudTextField<string>>(25);
            // MonthlyAmount is formatted with the current culture's currency format, e.g. 12.5
            // shows as "$12.50" under en-US; the field has no change callback, so it only displays
            // the value.
            content.AddComponentParameter(26, "Value", Item.MonthlyAmount.ToString("C"));
            content.AddComponentParameter(27, "ReadOnly", true);
            content.AddComponentParameter(28, "Variant", Variant.Outlined);
            content.AddComponentParameter(29, "Label", "Monthly Amount");
            content.CloseComponent();
        }));
        builder.AddAttribute(30, "DialogActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<MudButton>(31);
            actions.AddComponentParameter(32, "Color", Color.Error);
            actions.AddComponentParameter(33, "Variant", Variant.Outlined);
            actions.AddComponentParameter(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            actions.AddAttribute(35, "ChildContent", (RenderFragment)(text => text.AddContent(36, "Cancel")));
            actions.CloseComponent();
            actions.AddMarkupContent(37, "\r\n        ");

            actions.OpenComponent<MudButton>(38);
            actions.AddComponentParameter(39, "Color", Color.Success);
            actions.AddComponentParameter(40, "Variant", Variant.Outlined);
            actions.AddComponentParameter(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
            actions.AddAttribute(42, "ChildContent", (RenderFragment)(text => text.AddContent(43, "Save")));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void Submit() => MudDialog.Close(DialogResult.Ok(Item));

    private void Cancel() => MudDialog.Cancel();
}
