using Litehome.Common.Enum;

namespace Litehome.Interfaces.Models;

/// <summary>
/// A recurring transaction as the edit dialog sees it.
/// </summary>
public interface ITransaction
{
    string Name { get; set; }
    decimal Amount { get; set; }
    PaymentCycle PaymentCycle { get; set; }
    decimal MonthlyAmount { get; }
}
