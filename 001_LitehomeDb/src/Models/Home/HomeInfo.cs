/*
 * Home record with a name defaulting to "Home" and optional collections of its recurring expenses
 * and members; the attribute points EF Core at HomeInfoConfiguration for mapping.
 */
using System.ComponentModel.DataAnnotations;
using Litehome.Db.Configurations;
using Litehome.Db.Models.Abstract;
using Litehome.Db.Models.Member;
using Microsoft.EntityFrameworkCore;


namespace Litehome.Db.Models.Home;


[EntityTypeConfiguration(typeof(HomeInfoConfiguration))]
public class HomeInfo:AbstractDbItem
{
    [MaxLength(64)] public string Name { get; set; } = "Home";
    public virtual IEnumerable<HomeExpense>? HomeExpenses { get; set; }
    public virtual IEnumerable<HomeMember>? Members { get; set; }
}
