/*
 * Maps a depositary entity type to the Depositary table in the abstracts schema for Entity
 * Framework Core. Configure sets the table, then calls ConfigureEntity for the key, column names,
 * required fields and audit columns, so a subclass can override Configure and still reuse
 * ConfigureEntity.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Abstracts.Depositaries;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence.Abstracts;

/// <summary>
/// The depositary configuration class.
/// </summary>
/// <typeparam name="TDepositary">The depositary type.</typeparam>
public abstract class DepositaryConfiguration<TDepositary> : IEntityTypeConfiguration<TDepositary>
    where TDepositary : class, IDepositary
{
    #region Settings

    /// <summary>
    /// Column names come from nameof on IDepositary members, so renaming a property also renames
    /// its column.
    /// </summary>
    internal struct Columns
    {
        public const string Id = nameof(IDepositary.Id);
        public const string EventId = nameof(IDepositary.EventId);
        public const string ExternalReference = nameof(IDepositary.ExternalReference);
        public const string Firstname = nameof(IDepositary.Firstname);
        public const string Lastname = nameof(IDepositary.Lastname);
        public const string Email = nameof(IDepositary.Email);
    }

    internal struct Table
    {
        public const string Schema = "abstracts";
        public const string Name = "Depositary";
    }

    #endregion

    // Configure
    public virtual void Configure(EntityTypeBuilder<TDepositary> builder)
    {
        // An override of Configure that skips this call falls back to EF Core's default table
        // naming.
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    // ConfigureEntity
    protected void ConfigureEntity(EntityTypeBuilder<TDepositary> builder)
    {
        builder.HasKey(t => t.Id);

        // The database generates the id with uuid_generate_v4() when an insert supplies none.
        builder.Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired();

        builder.Property(t => t.EventId)
               .HasColumnName(Columns.EventId)
               .IsRequired();

        // Without IsRequired, these columns' nullability follows EF Core conventions for each
        // property type.
        builder.Property(t => t.ExternalReference).HasColumnName(Columns.ExternalReference);
        builder.Property(t => t.Firstname).HasColumnName(Columns.Firstname);
        builder.Property(t => t.Lastname).HasColumnName(Columns.Lastname);
        builder.Property(t => t.Email).HasColumnName(Columns.Email);

        builder.AddAuditableProperties();
    }
}
