/*
 * Loads the home's info and every member, with their expenses and incomes, once at initialization,
 * then computes per-member dashboard figures from those cached fields. A member's share of the
 * home expenses follows their part of the summed monthly incomes, rounded up to a multiple of 50.
 * What remains is income minus that share, spending and savings.
 */
using Litehome.Db.Models.Abstract;
using Litehome.Db.Models.Home;
using Litehome.Db.Models.Member;
using Litehome.Interfaces.Repositories;
using Litehome.Interfaces.Services;
using Litehome.Ui.Components.Dashboard;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace Litehome.Ui.Modules.Home;


/// <summary>
/// The dashboard: each member's income, share of the shared expenses, spending, savings and what
/// remains.
/// </summary>
public partial class Home : ComponentBase
{
    [Inject]
    private IDbRepository<MemberExpense> MemberExpenseRepository { get; set; }

    [Inject]
    private IDbRepository<MemberIncome> MemberIncomeRepository { get; set; }

    [Inject]
    private IDbRepository<HomeMember> HomeMemberRepository { get; set; }

    [Inject]
    private IDbService<HomeInfo> HomeInfoService { get; set; }

    private IEnumerable<HomeMember> _homeMembers = Enumerable.Empty<HomeMember>();
    private HomeInfo _homeInfo;

    /// <inheritdoc/>
    protected override async Task OnInitializedAsync()
    {
        _homeInfo = await HomeInfoService.GetWithIncludesOrCreateAsync();
        _homeMembers = await HomeMemberRepository.GetAllAsync();
        // Each member gets two queries, run one after the other, and the results are attached to
        // the member objects the helpers below read.
        foreach (var member in _homeMembers)
        {
            member.Expenses = await MemberExpenseRepository.GetAllFilteredAsync(x => x.HomeMemberId == member.Id);
            member.Incomes = await MemberIncomeRepository.GetAllFilteredAsync(x => x.HomeMemberId == member.Id);
        }
    }

    private decimal MonthlyIncomeSum()
        => _homeMembers.Sum(x => x.MonthlyIncome);

    private decimal MonthlyPercentage(string memberId)
    {
        var sum = MonthlyIncomeSum();
        // A zero total income yields 0 instead of dividing by zero; First throws if no member has
        // this id.
        return sum == 0 ? 0 : _homeMembers.First(x => x.Id == memberId).MonthlyIncome / sum;
    }

    private decimal MonthlyWeighted(string memberId)
    {
        var percentage = MonthlyPercentage(memberId);
        // Dividing by 50, rounding up and multiplying back rounds the share up to the next
        // multiple of 50: expenses of 1000 at 33% give 330, then 6.6, ceiling 7, so 350.
        var raw = _homeInfo.HomeExpenses.Sum(x => x.MonthlyAmount) * percentage / 50;
        return 50 * Math.Ceiling(raw);
    }

    private decimal MonthlySpending(string memberId)
        => _homeMembers.First(x => x.Id == memberId).MonthlyExpenses;

    private decimal MonthlySaving(string memberId)
        => _homeMembers.First(x => x.Id == memberId).MonthlySavings;

    private decimal MonthlyRemaining(string memberId)
        => _homeMembers.First(x => x.Id == memberId).MonthlyIncome
            - MonthlyWeighted(memberId)
            - MonthlySpending(memberId)
            - MonthlySaving(memberId);

    private decimal MonthlyRemainingPercentage(string memberId)
    {
        var income = _homeMembers.First(x => x.Id == memberId).MonthlyIncome;
        return income == 0 ? 0 : MonthlyRemaining(memberId) / income;
    }

}
