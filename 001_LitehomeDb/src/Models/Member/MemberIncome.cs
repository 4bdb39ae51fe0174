/*
 * Recurring income of one home member, linked by HomeMemberId and summed into that member's
 * MonthlyIncome.
 */
using System.ComponentModel.DataAnnotations;
using Litehome.Db.Models.Abstract;
using Litehome.Interfaces.Models;


namespace Litehome.Db.Models.Member;


public class MemberIncome : RecurringTransaction, ITransaction
{
    [MaxLength(64)] public virtual required string HomeMemberId { get; set; }
    public virtual HomeMember? HomeMember { get; set; }
}
