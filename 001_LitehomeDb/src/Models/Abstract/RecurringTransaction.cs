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
    /// 100, 30 weekly gives 130 (52 weeks over 12 months).
    /// </summary>
    [NotMapped] public decimal MonthlyAmount => PaymentCycle switch
    {
        PaymentCycle.Quarterly => Amount / 3,
        PaymentCycle.Annually => Amount / 12,
        PaymentCycle.Weekly => Amount * 52 / 12,
        _ => Amount
    };
}
