using Litehome.Db.Models.Home;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Litehome.Db.Configurations;

/// <summary>
/// Keys and relationships of <see cref="HomeInfo"/>: its shared expenses and its members.
/// </summary>
public class HomeInfoConfiguration : IEntityTypeConfiguration<HomeInfo>
{
    public void Configure(EntityTypeBuilder<HomeInfo> builder)
    {
        builder.HasKey(x => x.Id);
        builder.HasMany(x => x.HomeExpenses).WithOne(x => x.HomeInfo).HasForeignKey(x => x.HomeId);
        builder.HasMany(x => x.Members).WithOne(x => x.HomeInfo).HasForeignKey(x => x.HomeInfoId);
    }
}
