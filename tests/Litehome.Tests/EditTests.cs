/*
 * Drives the edit pages as a user would, with bUnit. Each test renders a page inside a
 * LitehomeContext, clicks its buttons and fills the MudBlazor dialog that opens, then checks both
 * the markup and what the repositories hold. Dialogs and select lists render in ctx.Providers, not
 * in the page, so dialog inputs and buttons are looked up there. Rendering is asynchronous, so
 * Click and FillTransaction retry inside WaitForAssertion until the element they need exists.
 */
using Bunit;
using Litehome.Common.Enum;
using Litehome.Db.Models.Home;
using Litehome.Db.Models.Member;
using Litehome.Interfaces.Repositories;
using Litehome.Interfaces.Services;
using Litehome.Ui.Modules.Home;
using Litehome.Ui.Modules.Member;
using Microsoft.AspNetCore.Components;

namespace Litehome.Tests;

public class EditTests
{
    [Fact]
    public async Task Members_AddRenameAndDelete_CancelStoresNothing()
    {
        await using var ctx = new LitehomeContext();
        var members = ctx.Get<IDbRepository<HomeMember>>();
        var page = ctx.Render<Members>();

        Click(page, "Add");
        ctx.Providers.WaitForElement(".mud-dialog input").Change("Alice");
        Click(ctx.Providers, "Save");
        page.WaitForAssertion(() => Assert.Contains("Alice", page.Markup));
        var home = await ctx.Get<IDbService<HomeInfo>>().GetOrCreateAsync();
        // The new member is tied to the single home row that GetOrCreateAsync returns.
        Assert.Equal(home.Id, Assert.Single(await members.GetAllAsync()).HomeInfoId);

        Click(page, "Rename");
        ctx.Providers.WaitForElement(".mud-dialog input").Change("Alicia");
        // Cancel must leave both the list and the stored name untouched; only Save writes.
        Click(ctx.Providers, "Cancel");
        page.WaitForAssertion(() => Assert.Contains("Alice<", page.Markup));
        Assert.Equal("Alice", Assert.Single(await members.GetAllAsync()).Name);

        Click(page, "Rename");
        ctx.Providers.WaitForElement(".mud-dialog input").Change("Alicia");
        Click(ctx.Providers, "Save");
        page.WaitForAssertion(() => Assert.Contains("Alicia", page.Markup));
        Assert.Equal("Alicia", Assert.Single(await members.GetAllAsync()).Name);

        // Delete asks for confirmation. Cancel closes the dialog, and the test waits for it to
        // close before it checks that the row is still stored.
        Click(page, "Delete");
        Click(ctx.Providers, "Cancel");
        page.WaitForAssertion(() => Assert.Empty(ctx.Providers.FindAll(".mud-dialog")));
        Assert.Single(await members.GetAllAsync());

        Click(page, "Delete");
        // Ok confirms, and the member leaves both the page and the store.
        Click(ctx.Providers, "Ok");
        page.WaitForAssertion(() => Assert.DoesNotContain("Alicia", page.Markup));
        Assert.Empty(await members.GetAllAsync());
    }

    [Fact]
    public async Task MemberExpenses_AddWeeklySaving_EditCancelAndDelete()
    {
        await using var ctx = new LitehomeContext();
        var alice = await LitehomeApp.AddMember(ctx.Services, "Alice");
        var expenses = ctx.Get<IDbRepository<MemberExpense>>();
        var page = ctx.Render<MemberExpenses>(p => p.Add(x => x.Id, alice.Id));

        Click(page, "Add");
        FillTransaction(ctx, "Gym", "30", PaymentCycle.Weekly);
        // The dialog's fourth input shows the monthly figure before saving: 30 a week is 130 a
        // month, in the current culture's currency format.
        Assert.Equal(130m.ToString("C"), ctx.Providers.FindAll(".mud-dialog input")[3].GetAttribute("value"));
        Click(ctx.Providers, "Save");
        page.WaitForAssertion(() => Assert.Contains("Gym", page.Markup));
        // The checkbox on the list writes IsSaving to the store with no Save step, because the
        // next read already sees true.
        await page.Find("input[type=checkbox]").ChangeAsync(new ChangeEventArgs { Value = true });
        var stored = Assert.Single(await expenses.GetAllAsync());
        Assert.Equal((alice.Id, PaymentCycle.Weekly, 130m, true), (stored.HomeMemberId, stored.PaymentCycle, stored.MonthlyAmount, stored.IsSaving));

        // Edit opens the dialog on the stored item. Changing the name and cancelling keeps Gym in
        // both the page and the store.
        Click(page, "Edit");
        ctx.Providers.WaitForElement(".mud-dialog input").Change("Pool");
        Click(ctx.Providers, "Cancel");
        page.WaitForAssertion(() => Assert.Contains("Gym", page.Markup));
        Assert.Equal("Gym", Assert.Single(await expenses.GetAllAsync()).Name);

        Click(page, "Delete");
        Click(ctx.Providers, "Ok");
        page.WaitForAssertion(() => Assert.DoesNotContain("Gym", page.Markup));
        Assert.Empty(await expenses.GetAllAsync());
    }

    [Fact]
    public async Task MemberIncomes_Add()
    {
        await using var ctx = new LitehomeContext();
        var alice = await LitehomeApp.AddMember(ctx.Services, "Alice");
        var page = ctx.Render<MemberIncomes>(p => p.Add(x => x.Id, alice.Id));

        Click(page, "Add");
        FillTransaction(ctx, "Salary", "6000", PaymentCycle.Quarterly);
        Click(ctx.Providers, "Save");
        page.WaitForAssertion(() => Assert.Contains("Salary", page.Markup));
        var stored = Assert.Single(await ctx.Get<IDbRepository<MemberIncome>>().GetAllAsync());
        // 6000 a quarter is stored with a MonthlyAmount of 2000.
        Assert.Equal((alice.Id, 2000m), (stored.HomeMemberId, stored.MonthlyAmount));
    }

    [Fact]
    public async Task HomeExpenses_Add_ShowsOnTheDashboard()
    {
        await using var ctx = new LitehomeContext();
        var page = ctx.Render<HomeExpenses>();

        Click(page, "Add");
        FillTransaction(ctx, "Rent", "1200", PaymentCycle.Monthly);
        Click(ctx.Providers, "Save");
        page.WaitForAssertion(() => Assert.Contains("Rent", page.Markup));
        var home = await ctx.Get<IDbService<HomeInfo>>().GetOrCreateAsync();
        Assert.Equal(home.Id, Assert.Single(await ctx.Get<IDbRepository<HomeExpense>>().GetAllAsync()).HomeId);

        // The dashboard, rendered afterwards in the same context, reads the stored expense and
        // shows 1200 a month.
        var dashboard = ctx.Render<Home>();
        dashboard.WaitForAssertion(() => Assert.Contains(1200m.ToString("C"), dashboard.Markup));
    }

    [Fact]
    public async Task MemberPages_UnknownId_ShowNoMember()
    {
        await using var ctx = new LitehomeContext();

        // An Id that matches no stored member renders a notice. The incomes page then renders no
        // buttons at all, so nothing can be added to a missing member.
        var expenses = ctx.Render<MemberExpenses>(p => p.Add(x => x.Id, "missing"));
        var incomes = ctx.Render<MemberIncomes>(p => p.Add(x => x.Id, "missing"));

        expenses.WaitForAssertion(() => Assert.Contains("no such member", expenses.Markup));
        incomes.WaitForAssertion(() => Assert.Contains("no such member", incomes.Markup));
        Assert.Empty(incomes.FindAll("button"));
    }

    /// <summary>
    /// Types into the open TransactionDialog and picks its frequency from the select's list.
    /// </summary>
    private static void FillTransaction(LitehomeContext ctx, string name, string amount, PaymentCycle cycle)
    {
        // The first input is the name and the second the amount.
        ctx.Providers.WaitForElement(".mud-dialog input").Change(name);
        ctx.Providers.FindAll(".mud-dialog input")[1].Change(amount);
        // The select opens on mouse-down of its input control, and its options render in the
        // popover provider. The item is found there by the enum member's name, retrying until the
        // list has rendered.
        ctx.Providers.Find(".mud-dialog div.mud-select .mud-input-control").MouseDown();
        ctx.Providers.WaitForAssertion(() => ctx.Providers.FindAll(".mud-list-item")
            .First(item => item.TextContent.Trim() == cycle.ToString()).Click());
    }

    /// <summary>
    /// First throws until a button with exactly this trimmed text exists, and WaitForAssertion
    /// retries on that. The click waits for the render that adds the button and fails only after
    /// bUnit's timeout.
    /// </summary>
    private static void Click<T>(IRenderedComponent<T> component, string text) where T : IComponent
        => component.WaitForAssertion(() => component.FindAll("button").First(b => b.TextContent.Trim() == text).Click());
}
