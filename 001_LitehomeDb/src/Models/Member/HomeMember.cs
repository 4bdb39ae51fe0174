/*
 * Member of a home owning recurring incomes and expenses, with monthly totals recomputed from
 * those lists on every read and never stored.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Litehome.Db.Models.Abstract;
using Litehome.Db.Models.Home;


namespace Litehome.Db.Models.Member;


public class HomeMember:AbstractDbItem
{
    [MaxLength(64)] public required string HomeInfoId { get; set; }
    public virtual HomeInfo? HomeInfo { get; set; }
    
    [MaxLength(64)] public string Name { get; set; } = string.Empty;

    public IEnumerable<MemberExpense> Expenses { get; set; } = [];
    public IEnumerable<MemberIncome> Incomes { get; set; } = [];

    /// <summary>
    /// Adds each income's MonthlyAmount; an empty list gives 0.
    /// </summary>
    [NotMapped] public decimal MonthlyIncome => Incomes.Sum(i => i.MonthlyAmount);

    /// <summary>
    /// Split by IsSaving: a 50 monthly saving plus a 30 quarterly bill gives MonthlyExpenses 10 and
    /// MonthlySavings 50.
    /// </summary>
    [NotMapped] public decimal MonthlyExpenses => Expenses.Where(x => !x.IsSaving).Sum(i => i.MonthlyAmount);
    
    [NotMapped] public decimal MonthlySavings => Expenses.Where(x => x.IsSaving).Sum(i => i.MonthlyAmount);
    
}
