/*
 * Recurring expense attached to one home through the required HomeId key; ToString returns its
 * Name so it displays by name.
 */
using System.ComponentModel.DataAnnotations;
using Litehome.Db.Models.Abstract;
using Litehome.Interfaces.Models;


namespace Litehome.Db.Models.Home;


public class HomeExpense : RecurringTransaction, ITransaction
{
    [MaxLength(64)] public required string HomeId { get; set; }
    public virtual HomeInfo? HomeInfo { get; set; }

    public override string ToString() => Name;
}
