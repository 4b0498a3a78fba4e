/*
 * Maps any IAuthor entity type onto the abstract.Author table for Entity Framework Core. Configure
 * sets the table and then calls ConfigureEntity, which declares the key, column names and required
 * flags and finally appends the audit columns. Column names are built with nameof on IAuthor
 * members, so renaming an interface property also renames its column. The class is abstract and
 * generic, so a concrete author class supplies TAuthor.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Abstract.Authors;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence.Abstracts;

public abstract class AuthorConfiguration<TAuthor> : IEntityTypeConfiguration<TAuthor>
    where TAuthor : class, IAuthor
{
    /// <summary>
    /// Virtual, so a subclass can change the table mapping and still reuse ConfigureEntity. An
    /// override that skips this base call must map the table itself.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TAuthor> builder)
    {
        _ = builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TAuthor> builder)
    {
        _ = builder
            .HasKey(t => t.Id);

        // When no Id is supplied, the database generates one with the PostgreSQL uuid-ossp
        // function uuid_generate_v4(), so that extension must be installed.
        _ = builder
            .Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .IsRequired()
            .HasDefaultValueSql("uuid_generate_v4()");

        _ = builder
            .Property(t => t.EventId)
            .HasColumnName(Columns.EventId)
            .IsRequired();

        // This and the text columns below carry no IsRequired, so their nullability follows EF
        // Core conventions.
        _ = builder
            .Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);

        _ = builder
            .Property(t => t.Firstname)
            .HasColumnName(Columns.Firstname);

        _ = builder
            .Property(t => t.Lastname)
            .HasColumnName(Columns.Lastname);

        _ = builder
            .Property(t => t.Email)
            .HasColumnName(Columns.Email);

        _ = builder
            .Property(t => t.Affiliation)
            .HasColumnName(Columns.Affiliation);

        _ = builder
            .Property(t => t.City)
            .HasColumnName(Columns.City);

        _ = builder
            .Property(t => t.Country)
            .HasColumnName(Columns.Country);

        // The three flags are non-nullable bools and are marked required, so they map to non-null
        // columns.
        _ = builder
            .Property(t => t.IsPrimary)
            .HasColumnName(Columns.IsPrimary)
            .IsRequired();

        _ = builder
            .Property(t => t.IsPresenting)
            .HasColumnName(Columns.IsPresenting)
            .IsRequired();

        _ = builder
            .Property(t => t.IsCorresponding)
            .HasColumnName(Columns.IsCorresponding)
            .IsRequired();

        // Adds the IAuditable columns through a shared extension, after the entity's own
        // properties.
        _ = builder.AddAuditableProperties();
    }

    internal struct Table
    {
        public const string Schema = "abstract";

        public const string Name = "Author";
    }

    internal struct Columns
    {
        public const string Id = nameof(IAuthor.Id);

        public const string EventId = nameof(IAuthor.EventId);

        public const string ExternalReference = nameof(IAuthor.ExternalReference);

        public const string Firstname = nameof(IAuthor.Firstname);

        public const string Lastname = nameof(IAuthor.Lastname);

        public const string Email = nameof(IAuthor.Email);

        public const string Affiliation = nameof(IAuthor.Affiliation);

        public const string City = nameof(IAuthor.City);

        public const string Country = nameof(IAuthor.Country);

        public const string IsPrimary = nameof(IAuthor.IsPrimary);

        public const string IsPresenting = nameof(IAuthor.IsPresenting);

        public const string IsCorresponding = nameof(IAuthor.IsCorresponding);
    }
}
