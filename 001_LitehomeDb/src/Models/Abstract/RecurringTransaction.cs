using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Litehome.Common.Enum;


namespace Litehome.Db.Models.Abstract;


public abstract class RecurringTransaction : AbstractDbItem
{
    [MaxLength(64)] public string Name { get; set; } = "";
    public decimal Amount { get; set; } = 0;
    public PaymentCycle PaymentCycle { get; set; } = PaymentCycle.Monthly;
    public DateOnly Date { get; set; }

    /// <summary>
    /// Derived per call and not stored; for example 1200 annually gives 100, 300 quarterly gives
    /// 100, 25 weekly gives 100.
    /// </summary>
    [NotMapped] public decimal MonthlyAmount => PaymentCycle switch
    {
        PaymentCycle.Quarterly => Amount / 3,
        PaymentCycle.Annually => Amount / 12,
        PaymentCycle.Weekly => Amount * 4,
        _ => Amount
    };
}
