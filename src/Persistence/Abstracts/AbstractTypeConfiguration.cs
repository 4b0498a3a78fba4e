/*
 * Maps a generic abstract-type entity to the abstracts.AbstractType table the same way as the
 * theme mapping, with an extra Order column. Configure sets the table, then ConfigureEntity sets
 * the Id key with a database-generated default, the remaining columns and the auditable
 * properties.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Core.Interfaces.Entity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractTypes;

namespace dalrimex.Programme.Core.Persistence.Abstracts;

public abstract class AbstractTypeConfiguration<TAbstractType> : IEntityTypeConfiguration<TAbstractType>
    where TAbstractType : class, IAbstractType
{
    public virtual void Configure(EntityTypeBuilder<TAbstractType> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TAbstractType> builder)
    {
        builder.HasKey(t => t.Id);

        builder
            .Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired();

        builder.Property(t => t.EventId).HasColumnName(Columns.EventId).IsRequired();
        // ExternalReference and Order are not marked required, so whether their columns allow null
        // follows the CLR types of those properties.
        builder.Property(t => t.ExternalReference).HasColumnName(Columns.ExternalReference);
        builder.Property(t => t.Name).HasColumnName(Columns.Name).IsRequired();
        builder.Property(t => t.Order).HasColumnName(Columns.Order);

        builder.AddAuditableProperties();
    }

    internal struct Table
    {
        public const string Schema = "abstracts";
        public const string Name = "AbstractType";
    }

    /// <summary>
    /// These constants are the names passed to HasColumnName, so changing one here renames the
    /// mapped database column.
    /// </summary>
    internal struct Columns
    {
        public const string Id = "Id";
        public const string EventId = "EventId";
        public const string ExternalReference = "ExternalReference";
        public const string Name = "Name";
        public const string Order = "Order";
    }
}
