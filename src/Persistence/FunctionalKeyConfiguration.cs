/*
 * Maps functional key counter rows onto programme.FunctionalKey. Each row holds a prefix and a
 * counter for one operation and entity type. Configure sets the table, and ConfigureEntity
 * declares the key, the uniqueness rule and the required columns. Unlike the clash mappings, no
 * audit columns are added.
 */
using System.Diagnostics.CodeAnalysis;
using dalrimex.Programme.Core.Domain.FunctionalKey;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

[SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
public abstract class FunctionalKeyConfiguration<TFunctionalKey> : IEntityTypeConfiguration<TFunctionalKey>
    where TFunctionalKey : class, IFunctionalKey
{
    public virtual void Configure(EntityTypeBuilder<TFunctionalKey> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TFunctionalKey> builder)
    {
        // The surrogate Id is the primary key; the operation and entity type pair is enforced only
        // through the unique index.
        builder.HasKey(t => t.Id);

        // Unique per OperationId and EntityType, so each pair has a single counter row.
        builder.HasIndex(t => new {t.OperationId, t.EntityType}).IsUnique();

        // The database generates Id with uuid_generate_v4() when an insert leaves it unset.
        builder
            .Property(t => t.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .HasColumnName(Columns.Id)
            .IsRequired();

        builder
            .Property(t => t.OperationId)
            .HasColumnName(Columns.OperationId)
            .IsRequired();

        builder
            .Property(t => t.EntityType)
            .HasColumnName(Columns.EntityType)
            .IsRequired();

        // Prefix and Counter are both NOT NULL, so a row must be created with a starting counter
        // value.
        builder
            .Property(t => t.Prefix)
            .HasColumnName(Columns.Prefix)
            .IsRequired();

        builder
            .Property(t => t.Counter)
            .HasColumnName(Columns.Counter)
            .IsRequired();
    }

    internal struct Table
    {
        internal const string
            Schema = "programme",
            Name = "FunctionalKey";
    }

    /// <summary>
    /// Column names match the property names one for one.
    /// </summary>
    internal struct Columns
    {
        internal const string
            Id = "Id",
            OperationId = "OperationId",
            EntityType = "EntityType",
            Prefix = "Prefix",
            Counter = "Counter";
    }
}
