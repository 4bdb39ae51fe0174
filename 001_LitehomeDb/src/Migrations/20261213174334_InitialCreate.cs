/*
 * Builds the first schema on SQLite with three tables: homes, members that belong to a home, and
 * one Expenses table that holds every kind of recurring transaction, told apart by its
 * Discriminator column. Up creates a home table before its members and both before the expenses
 * that point at them, then indexes each foreign key, and Down drops the tables again. Every
 * foreign key cascades, so deleting a home removes its members and shared expenses, and deleting a
 * member removes the rows that point at it.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Litehome.Db.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table gives Id no default, so each row must arrive with its key already set.
            migrationBuilder.CreateTable(
                name: "HomeInfos",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", maxLength: 64, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HomeInfos", x => x.Id);
                });

            // HomeInfoId is required, so a member cannot exist without its home, and the cascade
            // below deletes members together with their home.
            migrationBuilder.CreateTable(
                name: "HomeMembers",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    HomeInfoId = table.Column<string>(type: "TEXT", maxLength: 64, nullable: false),
                    Name = table.Column<string>(type: "TEXT", maxLength: 64, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HomeMembers", x => x.Id);
                    table.ForeignKey(
                        name: "FK_HomeMembers_HomeInfos_HomeInfoId",
                        column: x => x.HomeInfoId,
                        principalTable: "HomeInfos",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // All transaction kinds share this table, so a column that only some kinds use is
            // nullable and a row leaves the other kinds' columns null. Amount keeps a decimal as
            // TEXT. PaymentCycle keeps the enum's integer (Weekly 0 through Annually 3), so
            // reordering PaymentCycle's members would change what stored rows mean.
            migrationBuilder.CreateTable(
                name: "Expenses",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", maxLength: 64, nullable: false),
                    Amount = table.Column<decimal>(type: "TEXT", nullable: false),
                    PaymentCycle = table.Column<int>(type: "INTEGER", nullable: false),
                    Date = table.Column<DateOnly>(type: "TEXT", nullable: false),
                    Discriminator = table.Column<string>(type: "TEXT", maxLength: 21, nullable: false),
                    HomeId = table.Column<string>(type: "TEXT", maxLength: 64, nullable: true),
                    HomeMemberId = table.Column<string>(type: "TEXT", maxLength: 64, nullable: true),
                    IsSaving = table.Column<bool>(type: "INTEGER", nullable: true),
                    MemberIncome_HomeMemberId = table.Column<string>(type: "TEXT", maxLength: 64, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Expenses", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Expenses_HomeInfos_HomeId",
                        column: x => x.HomeId,
                        principalTable: "HomeInfos",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Expenses_HomeMembers_HomeMemberId",
                        column: x => x.HomeMemberId,
                        principalTable: "HomeMembers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // MemberIncome rows keep their member key in this column of their own, beside
                    // HomeMemberId. Both cascade, so deleting a member removes its expenses and
                    // its incomes.
                    table.ForeignKey(
                        name: "FK_Expenses_HomeMembers_MemberIncome_HomeMemberId",
                        column: x => x.MemberIncome_HomeMemberId,
                        principalTable: "HomeMembers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each foreign key column gets its own index.
            migrationBuilder.CreateIndex(
                name: "IX_Expenses_HomeId",
                table: "Expenses",
                column: "HomeId");

            migrationBuilder.CreateIndex(
                name: "IX_Expenses_HomeMemberId",
                table: "Expenses",
                column: "HomeMemberId");

            migrationBuilder.CreateIndex(
                name: "IX_Expenses_MemberIncome_HomeMemberId",
                table: "Expenses",
                column: "MemberIncome_HomeMemberId");

            migrationBuilder.CreateIndex(
                name: "IX_HomeMembers_HomeInfoId",
                table: "HomeMembers",
                column: "HomeInfoId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Expenses goes first because its foreign keys reference both other tables, and
            // HomeMembers must go before the HomeInfos it references.
            migrationBuilder.DropTable(
                name: "Expenses");

            migrationBuilder.DropTable(
                name: "HomeMembers");

            migrationBuilder.DropTable(
                name: "HomeInfos");
        }
    }
}
