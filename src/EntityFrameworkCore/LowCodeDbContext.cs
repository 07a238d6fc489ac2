/*
 * Maps the low-code definition entities to tables and wires their one-to-many links. Package
 * groups hold packages, packages hold tables and tables hold fields. Applies hold table groups,
 * which hold apply tables, which hold field groups, which hold fields. Every entity goes through
 * ToTable, so all share the prefix and schema from LowCodeDbProperties, and rule lists are stored
 * as JSON in their owner's row rather than in tables of their own.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    /// <summary>
    /// The module's definitions; each defined table's rows live in a generated table beside them.
    /// </summary>
    public class LowCodeDbContext : DbContext
    {
        /// <summary>
        /// EfCoreTableRepository reads Packages, Tables and Fields directly through these
        /// properties, beside the generic Set&lt;T&gt; the repositories use.
        /// </summary>
        public DbSet<PackageGroup> PackageGroups { get; set; }
        public DbSet<Package> Packages { get; set; }
        public DbSet<Table> Tables { get; set; }
        public DbSet<Field> Fields { get; set; }
        public DbSet<Design> Designs { get; set; }
        public DbSet<Apply> Applies { get; set; }
        public DbSet<ApplyTableGroup> ApplyTableGroups { get; set; }
        public DbSet<ApplyTable> ApplyTables { get; set; }
        public DbSet<ApplyFieldGroup> ApplyFieldGroups { get; set; }
        public DbSet<ApplyField> ApplyFields { get; set; }

        public LowCodeDbContext(DbContextOptions<LowCodeDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            base.OnModelCreating(builder);

            builder.Entity<PackageGroup>(b =>
            {
                ToTable(b, "PackageGroups");
                // WithOne() names no back-reference, so the link is configured from the group side
                // only, with GroupId as the foreign key.
                b.HasMany(x => x.Packages).WithOne().HasForeignKey(x => x.GroupId);
            });
            builder.Entity<Package>(b =>
            {
                ToTable(b, "Packages");
                b.HasMany(x => x.Tables).WithOne().HasForeignKey(x => x.PackageId);
            });
            builder.Entity<Table>(b =>
            {
                ToTable(b, "Tables");
                // DataRules is kept as a JSON value in the Tables row, so changing a rule rewrites
                // that row, not a child table.
                b.ComplexCollection(x => x.DataRules, r => r.ToJson());
                b.HasMany(x => x.Fields).WithOne().HasForeignKey(x => x.TableId);
            });
            builder.Entity<Field>(b =>
            {
                ToTable(b, "Fields");
                b.ComplexCollection(x => x.DataRules, r => r.ToJson());
            });
            // Design gets only its table name here.
            builder.Entity<Design>(b => ToTable(b, "Designs"));
            builder.Entity<Apply>(b =>
            {
                ToTable(b, "Applies");
                b.HasMany(x => x.ApplyTableGroups).WithOne().HasForeignKey(x => x.ApplyId);
            });
            builder.Entity<ApplyTableGroup>(b =>
            {
                ToTable(b, "ApplyTableGroups");
                b.ComplexCollection(x => x.Rules, r => r.ToJson());
                b.HasMany(x => x.ApplyTables).WithOne().HasForeignKey(x => x.ApplyTableGroupId);
            });
            builder.Entity<ApplyTable>(b =>
            {
                ToTable(b, "ApplyTables");
                b.ComplexCollection(x => x.Rules, r => r.ToJson());
                b.HasMany(x => x.ApplyFieldGroups).WithOne().HasForeignKey(x => x.ApplyTableId);
            });
            builder.Entity<ApplyFieldGroup>(b =>
            {
                ToTable(b, "ApplyFieldGroups");
                b.ComplexCollection(x => x.Rules, r => r.ToJson());
                b.HasMany(x => x.ApplyFields).WithOne().HasForeignKey(x => x.ApplyFieldGroupId);
            });
            builder.Entity<ApplyField>(b =>
            {
                ToTable(b, "ApplyFields");
                b.ComplexCollection(x => x.Rules, r => r.ToJson());
            });
        }

        /// <summary>
        /// Adds LowCodeDbProperties.DbTablePrefix before name and puts the table in
        /// LowCodeDbProperties.DbSchema; changing either renames or moves every mapped table.
        /// </summary>
        private static void ToTable<TEntity>(EntityTypeBuilder<TEntity> b, string name)
            where TEntity : class
        {
            b.ToTable(LowCodeDbProperties.DbTablePrefix + name, LowCodeDbProperties.DbSchema);
        }
    }
}
