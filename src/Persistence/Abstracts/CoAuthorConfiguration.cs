/*
 * Maps a co-author entity type onto the abstracts.CoAuthor table with Entity Framework Core.
 * Configure sets the table and then calls ConfigureEntity, which declares the key, column names
 * and required flags, then adds the auditable properties. The class is abstract and generic, so
 * each concrete ICoAuthor type needs its own subclass, and all share this table unless Configure
 * is overridden.
 */
using System.Linq;
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Abstracts.CoAuthors;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence.Abstracts;

public abstract class CoAuthorConfiguration<TAuthor> : IEntityTypeConfiguration<TAuthor>
    where TAuthor : class, ICoAuthor
{
    internal struct Table
    {
        public const string Schema = "abstracts";
        public const string Name = "CoAuthor";
    }

    /// <summary>
    /// Each constant spells its column exactly as the matching property is named, and internal
    /// visibility lets other code in the assembly reuse them.
    /// </summary>
    internal struct Columns
    {
        public const string Id = "Id";
        public const string EventId = "EventId";
        public const string AbstractId = "AbstractId";
        public const string ExternalReference = "ExternalReference";
        public const string Firstname = "Firstname";
        public const string Lastname = "Lastname";
        public const string Email = "Email";
        public const string Affiliation = "Affiliation";
        public const string City = "City";
        public const string Country = "Country";
        public const string IsPrincipal = "IsPrincipal";
        public const string IsPresenter = "IsPresenter";
        public const string IsCorrespondent = "IsCorrespondent";
        public const string Order = "Order";
    }

    /// <summary>
    /// Virtual so a subclass can choose another table and still reuse ConfigureEntity for the
    /// columns.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TAuthor> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TAuthor> builder)
    {
        builder.HasKey(t => t.Id);
        
        // The database fills Id through PostgreSQL's uuid_generate_v4(), so an insert that leaves
        // Id at its default gets a server-made key.
        builder.Property(t => t.Id).HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired();
        
        builder.Property(t => t.EventId).HasColumnName(Columns.EventId)
            .IsRequired();
        
        builder.Property(t => t.AbstractId).HasColumnName(Columns.AbstractId)
            .IsRequired();
        
        // No IsRequired here, so whether these columns allow null follows the property types.
        builder.Property(t => t.ExternalReference).HasColumnName(Columns.ExternalReference);
        builder.Property(t => t.Firstname).HasColumnName(Columns.Firstname);
        builder.Property(t => t.Lastname).HasColumnName(Columns.Lastname);
        builder.Property(t => t.Email).HasColumnName(Columns.Email);
        builder.Property(t => t.Affiliation).HasColumnName(Columns.Affiliation);
        builder.Property(t => t.City).HasColumnName(Columns.City);
        builder.Property(t => t.Country).HasColumnName(Columns.Country);

        builder.Property(t => t.IsPrincipal).HasColumnName(Columns.IsPrincipal)
            .IsRequired();
        
        builder.Property(t => t.IsPresenter).HasColumnName(Columns.IsPresenter)
            .IsRequired();
        
        builder.Property(t => t.IsCorrespondent).HasColumnName(Columns.IsCorrespondent)
            .IsRequired();

        // Unlike the three flags, Order is not marked required.
        builder.Property(t => t.Order).HasColumnName(Columns.Order);
        
        // Audit columns are added last, after all co-author columns.
        builder.AddAuditableProperties();
    }
}
