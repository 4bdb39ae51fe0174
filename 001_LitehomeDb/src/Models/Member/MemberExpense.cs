/*
 * Recurring expense of one home member; IsSaving moves it from that member's MonthlyExpenses into
 * MonthlySavings.
 */
using System.ComponentModel.DataAnnotations;
using Litehome.Db.Models.Abstract;
using Litehome.Interfaces.Models;


namespace Litehome.Db.Models.Member;


public class MemberExpense : RecurringTransaction, ITransaction
{
    [MaxLength(64)] public virtual required string HomeMemberId { get; set; }
    public virtual HomeMember? HomeMember { get; set; }
    
    public bool IsSaving { get; set; }
    
}
