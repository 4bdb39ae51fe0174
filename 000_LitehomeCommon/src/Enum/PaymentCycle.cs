namespace Litehome.Common.Enum;

/// <summary>
/// How often a recurring transaction is paid; RecurringTransaction.MonthlyAmount converts each to a
/// monthly figure.
/// </summary>
public enum PaymentCycle
{
    Weekly,
    Monthly,
    Quarterly,
    Annually
}
