/*
 * Maps an anomaly entity type onto the programme.Anomaly table for Entity Framework Core.
 * Configure sets the table and schema first, then hands the builder to ConfigureEntity.
 * ConfigureEntity declares the key, a unique index, column names and conversions. Each concrete
 * subclass reuses this mapping for its own anomaly type, and a subclass that overrides Configure
 * can still call ConfigureEntity for the shared setup.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Anomalies;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class AnomalyConfiguration<TAnomaly> : IEntityTypeConfiguration<TAnomaly>
    where TAnomaly : class, IAnomaly
{
    public virtual void Configure(EntityTypeBuilder<TAnomaly> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    // Note: Made protected so it can be called if a property situation diverges from the general configuration
    protected void ConfigureEntity(EntityTypeBuilder<TAnomaly> builder)
    {
        builder.HasKey(t => t.Id);
        // Because nulls are not treated as distinct, absent optional ids compare as equal. For
        // example, two anomalies with the same Session1Id and Type and every other id null violate
        // this index instead of coexisting.
        builder.HasIndex(t => new
        {
            t.Session1Id,
            t.Session2Id,
            t.Presentation1Id,
            t.Presentation2Id,
            t.ParticipantId,
            t.Type
        }).IsUnique().AreNullsDistinct(false);

        // The database fills Id through uuid_generate_v4() when an insert supplies no value; on
        // PostgreSQL that function comes from the uuid-ossp extension.
        builder.Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired();

        builder.Property(t => t.Session1Id)
            .HasColumnName(Columns.Session1Id)
            .IsRequired();

        builder.Property(t => t.Session2Id)
            .HasColumnName(Columns.Session2Id);
            
        builder.Property(t => t.Presentation1Id)
            .HasColumnName(Columns.Presentation1Id);

        builder.Property(t => t.Presentation2Id)
            .HasColumnName(Columns.Presentation2Id);

        builder.Property(t => t.ParticipantId)
            .HasColumnName(Columns.ParticipantId);

        // Type is stored as text through a string conversion, so the column holds the type's
        // string form rather than a number.
        builder.Property(t => t.Type)
            .HasColumnName(Columns.AnomalyType)
            .IsRequired()
            .HasConversion<string>();

        builder.Property(t => t.ResolvedDate)
            .HasColumnName(Columns.ResolvedDate);

        builder.Property(t => t.Comment)
            .HasColumnName(Columns.Comment);

        builder.AddAuditableProperties();
    }

    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "Anomaly";
    }

    internal struct Columns
    {
        public const string Id = "Id";
        public const string Session1Id = "Session1Id";
        public const string Session2Id = "Session2Id";
        public const string Presentation1Id = "Presentation1Id";
        public const string Presentation2Id = "Presentation2Id";
        public const string ParticipantId = "ParticipantId";
        public const string AnomalyType = "Type";
        public const string ResolvedDate = "ResolvedDate";
        public const string Comment = "Comment";
    }
}
