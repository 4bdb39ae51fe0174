/*
 * Checks the dashboard's numbers end to end. Each test starts the whole program in-process, stores
 * members and transactions through the program's own services, then fetches the server-rendered
 * /Home page. DashboardTexts and Row reduce both the page and the expectation to the same
 * "|"-joined text, so a match proves the cells sit next to each other in that order. The theory
 * checks MonthlyAmount's conversion on its own, with no page.
 */
using System.Net;
using System.Text.RegularExpressions;
using Litehome.Common.Enum;
using Litehome.Db.Models.Home;
using Litehome.Db.Models.Member;
using Litehome.Interfaces.Repositories;
using Litehome.Interfaces.Services;

namespace Litehome.Tests;

public class DashboardTests
{
    [Fact]
    public async Task Dashboard_SplitsSharedCostsByShareOfIncome()
    {
        using var app = new LitehomeApp();
        var home = await app.Get<IDbService<HomeInfo>>().GetOrCreateAsync();
        var alice = await LitehomeApp.AddMember(app.Services, "Alice");
        var bob = await LitehomeApp.AddMember(app.Services, "Bob");
        var incomes = app.Get<IDbRepository<MemberIncome>>();
        // 600 a week gives 2600 a month, by the same factor that turns 30 into 130 in the theory
        // below. The yearly 4800 adds 400, so Alice's income is 3000.
        await incomes.Add(new MemberIncome { HomeMemberId = alice.Id, Name = "Job", Amount = 600, PaymentCycle = PaymentCycle.Weekly });
        await incomes.Add(new MemberIncome { HomeMemberId = alice.Id, Name = "Bonus", Amount = 4800, PaymentCycle = PaymentCycle.Annually });
        await incomes.Add(new MemberIncome { HomeMemberId = bob.Id, Name = "Job", Amount = 6000, PaymentCycle = PaymentCycle.Quarterly });
        var expenses = app.Get<IDbRepository<MemberExpense>>();
        await expenses.Add(new MemberExpense { HomeMemberId = alice.Id, Name = "Gym", Amount = 60, PaymentCycle = PaymentCycle.Weekly });
        await expenses.Add(new MemberExpense { HomeMemberId = alice.Id, Name = "Fund", Amount = 300, PaymentCycle = PaymentCycle.Quarterly, IsSaving = true });
        var shared = app.Get<IDbRepository<HomeExpense>>();
        // Rent sets no cycle, and the expected 1200 shared counts it as 1000 a month. The 2400 a
        // year adds 200.
        await shared.Add(new HomeExpense { HomeId = home.Id, Name = "Rent", Amount = 1000 });
        await shared.Add(new HomeExpense { HomeId = home.Id, Name = "Insurance", Amount = 2400, PaymentCycle = PaymentCycle.Annually });

        var page = await DashboardTexts(app);

        // Alice 3000 and Bob 2000 a month; 1200 shared gives 720 and 480, each rounded up to 50.
        Assert.Contains(Row("Member", "Alice", "Bob"), page);
        // Remaining is income less the weighted share, spending and savings: Alice 3000 − 750 −
        // 260 − 100 = 1890, which is 63%, and Bob 2000 − 500 = 1500, which is 75%. Spending holds
        // only the Gym's 260. The Fund has IsSaving set and shows only as savings, at 300 a
        // quarter or 100 a month.
        Assert.Contains(Row("Income", C(3000), C(2000)) + Row("Combined", C(5000)) + Row("Percentage", P(0.6m), P(0.4m))
            + Row("Shared Expenses", C(1200)) + Row("Weighted Monthly", C(750), C(500))
            + Row("Personal Spending", C(260), C(0)) + Row("Personal Savings", C(100), C(0))
            + Row("Remaining", C(1890), C(1500)) + Row("Remaining Percentage", P(0.63m), P(0.75m)), page);
    }

    [Fact]
    public async Task Dashboard_HouseholdWithNoIncome_ShowsZeroPercent()
    {
        using var app = new LitehomeApp();
        var home = await app.Get<IDbService<HomeInfo>>().GetOrCreateAsync();
        await LitehomeApp.AddMember(app.Services, "Alice");
        await app.Get<IDbRepository<HomeExpense>>().Add(new HomeExpense { HomeId = home.Id, Name = "Rent", Amount = 1000 });

        var page = await DashboardTexts(app);

        // With no income anywhere, the percentage shows 0 rather than 1000 divided by a zero
        // total, and the only member's weighted share is 0 as well.
        Assert.Contains(Row("Percentage", P(0)) + Row("Shared Expenses", C(1000)) + Row("Weighted Monthly", C(0)), page);
        // Remaining stays 0, not negative, because a zero share takes nothing from a zero income.
        Assert.Contains(Row("Remaining", C(0)) + Row("Remaining Percentage", P(0)), page);
    }

    /// <summary>
    /// 52 weeks over 12 months turns 30 a week into 130. A quarter is three months and a year
    /// twelve, so 300 and 1200 both become 100.
    /// </summary>
    [Theory]
    [InlineData(PaymentCycle.Weekly, 30, 130)]
    [InlineData(PaymentCycle.Monthly, 100, 100)]
    [InlineData(PaymentCycle.Quarterly, 300, 100)]
    [InlineData(PaymentCycle.Annually, 1200, 100)]
    public void MonthlyAmount_ConvertsEachCycleToAMonth(PaymentCycle cycle, int amount, int monthly)
        => Assert.Equal(monthly, new HomeExpense { HomeId = "", Amount = amount, PaymentCycle = cycle }.MonthlyAmount);

    /// <summary>
    /// The text of the rendered dashboard, one "|"-ended entry per piece of text.
    /// </summary>
    private static async Task<string> DashboardTexts(LitehomeApp app)
    {
        // The regex takes each text between a > and the next <, decodes entities such as &amp;,
        // trims it and drops the empty runs between tags.
        var html = await app.CreateClient().GetStringAsync("/Home");
        return string.Concat(Regex.Matches(html, ">([^<>]+)<")
            .Select(m => WebUtility.HtmlDecode(m.Groups[1].Value).Trim())
            .Where(text => text.Length > 0)
            .Select(text => text + "|"));
    }

    /// <summary>
    /// Builds the same "|"-ended form, so Contains on the page matches only when these cells are
    /// adjacent and in this order.
    /// </summary>
    private static string Row(params string[] texts) => string.Concat(texts.Select(text => text + "|"));

    /// <summary>
    /// Uses the culture the tests run under, so the expectations name no fixed currency sign or
    /// decimal mark.
    /// </summary>
    private static string C(decimal value) => value.ToString("C");

    private static string P(decimal value) => value.ToString("P");
}
