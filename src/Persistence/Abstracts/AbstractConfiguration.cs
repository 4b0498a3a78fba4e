/*
 * Maps abstracts onto the abstracts.Abstract table for Entity Framework Core. Configure sets the
 * table and then calls ConfigureEntity. ConfigureEntity declares Id as the key and names each
 * mapped column after its interface property. It marks EventId, Number, Title and Status as
 * required and adds auditable fields through the shared extension. Derived configurations can
 * override Configure to change the table and keep the same column mapping.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Abstracts.Abstracts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence.Abstracts;

public abstract class AbstractConfiguration<TAbstract> : IEntityTypeConfiguration<TAbstract> where TAbstract : class, IAbstract
{
    internal struct Table
    {
        public const string Schema = "abstracts";
        public const string Name = "Abstract";
    }

    internal struct Columns
    {
        /// <summary>
        /// Each constant equals its property name, so renaming a property in IAbstract renames its
        /// column and calls for a migration.
        /// </summary>
        public const string Id = nameof(IAbstract.Id);
        public const string EventId = nameof(IAbstract.EventId);
        public const string ExternalReference = nameof(IExternalReference.ExternalReference);
        public const string Number = nameof(IAbstract.Number);
        public const string Title = nameof(IAbstract.Title);
        public const string Status = nameof(IAbstract.Status);
        public const string CategoryId = nameof(IAbstract.CategoryId);
        public const string TypeId = nameof(IAbstract.TypeId);
        public const string RedefinitionTypeId = nameof(IAbstract.RedefinitionTypeId);
        public const string ThemeId = nameof(IAbstract.ThemeId);
        public const string NewAttributedNumber = nameof(IAbstract.NewAttributedNumber);
        public const string DepositaryId = nameof(IAbstract.DepositaryId);
        public const string Url = nameof(IAbstract.Url);
        public const string EmbargoDate = nameof(IAbstract.EmbargoDate);
    }

    public virtual void Configure(EntityTypeBuilder<TAbstract> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TAbstract> builder)
    {
        builder.HasKey(t => t.Id);
        // When EF leaves Id unset on insert, PostgreSQL generates it with uuid_generate_v4(),
        // which needs the uuid-ossp extension.
        builder.Property(t => t.Id).HasColumnName(Columns.Id).IsRequired().HasDefaultValueSql("uuid_generate_v4()");
        builder.Property(t => t.EventId).HasColumnName(Columns.EventId).IsRequired();
        builder.Property(t => t.ExternalReference).HasColumnName(Columns.ExternalReference);
        builder.Property(t => t.Number).HasColumnName(Columns.Number).IsRequired();
        builder.Property(t => t.Title).HasColumnName(Columns.Title).IsRequired();
        // Status is stored as text through a string conversion, so stored values follow its string
        // form rather than a number. Reading a row back needs that text to convert back to the
        // property type.
        builder.Property(t => t.Status).HasColumnName(Columns.Status).IsRequired().HasConversion<string>();
        // The properties from here on have no IsRequired, so whether each column accepts null
        // follows the property's own type.
        builder.Property(t => t.CategoryId).HasColumnName(Columns.CategoryId);
        builder.Property(t => t.TypeId).HasColumnName(Columns.TypeId);
        builder.Property(t => t.RedefinitionTypeId).HasColumnName(Columns.RedefinitionTypeId);
        builder.Property(t => t.ThemeId).HasColumnName(Columns.ThemeId);
        builder.Property(t => t.NewAttributedNumber).HasColumnName(Columns.NewAttributedNumber);
        builder.Property(t => t.DepositaryId).HasColumnName(Columns.DepositaryId);
        builder.Property(t => t.Url).HasColumnName(Columns.Url);
        builder.Property(t => t.EmbargoDate).HasColumnName(Columns.EmbargoDate);

        builder.AddAuditableProperties();
    }
}
