/*
 * Maps abstract categories onto the abstracts.AbstractCategory table for Entity Framework Core.
 * Configure picks the table and then calls ConfigureEntity. ConfigureEntity sets the key, the
 * column names and the required flags, and adds the auditable fields through the shared extension.
 * A derived class can override Configure to place the entity elsewhere and still reuse the column
 * mapping.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractCategories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence.Abstracts;

public abstract class AbstractCategoryConfiguration<TAbstractCategory>
    : IEntityTypeConfiguration<TAbstractCategory> where TAbstractCategory : class, IAbstractCategory
{
    internal struct Table
    {
        public const string Schema = "abstracts";
        public const string Name = "AbstractCategory";
    }

    internal struct Columns
    {
        public const string Id = nameof(IAbstractCategory.Id);
        public const string EventId = nameof(IAbstractCategory.EventId);
        /// <summary>
        /// This name comes from the shared IExternalReference interface rather than
        /// IAbstractCategory, but it still equals the property name mapped below.
        /// </summary>
        public const string ExternalReference = nameof(IExternalReference.ExternalReference);
        public const string Name = nameof(IAbstractCategory.Name);
    }

    public virtual void Configure(EntityTypeBuilder<TAbstractCategory> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TAbstractCategory> builder)
    {
        builder.HasKey(t => t.Id);
        // When EF sends no value on insert, PostgreSQL fills Id with uuid_generate_v4(), which
        // needs the uuid-ossp extension in the database.
        builder.Property(t => t.Id).HasColumnName(Columns.Id).IsRequired().HasDefaultValueSql("uuid_generate_v4()");
        builder.Property(t => t.EventId).HasColumnName(Columns.EventId).IsRequired();
        builder.Property(t => t.ExternalReference).HasColumnName(Columns.ExternalReference);
        builder.Property(t => t.Name).HasColumnName(Columns.Name).IsRequired();

        builder.AddAuditableProperties();
    }
}
