using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Abstract.Authors;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence.Abstracts;

/// <summary>
/// Shared EF Core mapping for every author type; each derived configuration maps into the same
/// abstract.Author table with identical column names.
/// </summary>
public abstract class AuthorConfiguration<TAuthor> : IEntityTypeConfiguration<TAuthor>
    where TAuthor : class, IAuthor
{
    /// <summary>
    /// Overrides may remap the table, but they should still call ConfigureEntity so keys, columns
    /// and audit fields stay consistent.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TAuthor> builder)
    {
        _ = builder.ToTable("Author", "abstract");
        ConfigureEntity(builder);
    }

    /// <summary>
    /// Kept separate from Configure so a subclass can reuse the column mapping while choosing its
    /// own table.
    /// </summary>
    protected void ConfigureEntity(EntityTypeBuilder<TAuthor> builder)
    {
        _ = builder
            .HasKey(t => t.Id);

        // The database fills in the key through PostgreSQL's uuid_generate_v4(), so the uuid-ossp
        // extension must be installed in the target database.
        _ = builder
            .Property(t => t.Id)
            .HasColumnName(nameof(IAuthor.Id))
            .IsRequired()
            .HasDefaultValueSql("uuid_generate_v4()");

        _ = builder
            .Property(t => t.EventId)
            .HasColumnName(nameof(IAuthor.EventId))
            .IsRequired();

        // Properties with no IsRequired call keep EF's default nullability, so these contact
        // fields can be null in the table.
        _ = builder
            .Property(t => t.ExternalReference)
            .HasColumnName(nameof(IAuthor.ExternalReference));

        _ = builder
            .Property(t => t.Firstname)
            .HasColumnName(nameof(IAuthor.Firstname));

        _ = builder
            .Property(t => t.Lastname)
            .HasColumnName(nameof(IAuthor.Lastname));

        _ = builder
            .Property(t => t.Email)
            .HasColumnName(nameof(IAuthor.Email));

        _ = builder
            .Property(t => t.Affiliation)
            .HasColumnName(nameof(IAuthor.Affiliation));

        _ = builder
            .Property(t => t.City)
            .HasColumnName(nameof(IAuthor.City));

        _ = builder
            .Property(t => t.Country)
            .HasColumnName(nameof(IAuthor.Country));

        // The role flags are independent booleans; nothing here limits how many authors of an
        // event carry each one.
        _ = builder
            .Property(t => t.IsPrimary)
            .HasColumnName(nameof(IAuthor.IsPrimary))
            .IsRequired();

        _ = builder
            .Property(t => t.IsPresenting)
            .HasColumnName(nameof(IAuthor.IsPresenting))
            .IsRequired();

        _ = builder
            .Property(t => t.IsCorresponding)
            .HasColumnName(nameof(IAuthor.IsCorresponding))
            .IsRequired();

        _ = builder.AddAuditableProperties();
    }

    /// <summary>
    /// Mirrors the literals passed to ToTable, so change both together.
    /// </summary>
    internal struct Table
    {
        public const string Schema = "abstract";

        public const string Name = "Author";
    }

    /// <summary>
    /// Column names are derived from the IAuthor property names, so renaming a property renames its
    /// column as well.
    /// </summary>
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
