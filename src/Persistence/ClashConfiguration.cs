/*
 * Maps a clash entity type onto the programme.Clash table for EF Core, with a concrete subclass
 * supplying TClash. Configure sets the table and then calls ConfigureEntity. ConfigureEntity
 * declares the key, a uniqueness rule over the clash's sessions, presentations, participant and
 * type, the column names and the audit columns. Table and Columns hold the name constants so each
 * mapping refers to one string.
 */
using System.Diagnostics.CodeAnalysis;
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Clashes;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

[SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
public abstract class ClashConfiguration<TClash> : IEntityTypeConfiguration<TClash>
    where TClash : class, IClash
{
    /// <summary>
    /// An override that replaces this method must still call ConfigureEntity, or the key, index and
    /// column names are lost.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TClash> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    /// <summary>
    /// Kept apart from Configure so a subclass can map to another table yet reuse the same column
    /// setup.
    /// </summary>
    protected void ConfigureEntity(EntityTypeBuilder<TClash> builder)
    {
        builder.HasKey(t => t.Id);

        // With nulls not distinct, two clashes with the same Session1Id and Type and a null
        // Session2Id, presentations and participant collide. Under default SQL rules those nulls
        // would count as different and allow duplicates.
        builder
            .HasIndex(t => new
            {
                t.Session1Id,
                t.Session2Id,
                t.Presentation1Id,
                t.Presentation2Id,
                t.ParticipantId,
                t.Type
            })
            .IsUnique()
            .AreNullsDistinct(false);

        builder
            .Property(t => t.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .HasColumnName(Columns.Id)
            .IsRequired();

        // Only the first session is required; the other ids stay nullable, which is why the unique
        // index must treat nulls as equal.
        builder
            .Property(t => t.Session1Id)
            .HasColumnName(Columns.Session1Id)
            .IsRequired();

        builder
            .Property(t => t.Session2Id)
            .HasColumnName(Columns.Session2Id);

        builder
            .Property(t => t.Presentation1Id)
            .HasColumnName(Columns.Presentation1Id);

        builder
            .Property(t => t.Presentation2Id)
            .HasColumnName(Columns.Presentation2Id);

        builder
            .Property(t => t.ParticipantId)
            .HasColumnName(Columns.ParticipantId);

        // Stored as the value's string form rather than its underlying number.
        builder
            .Property(t => t.Activity1Type)
            .HasColumnName(Columns.Activity1Type)
            .HasConversion<string>();

        builder
            .Property(t => t.Activity2Type)
            .HasColumnName(Columns.Activity2Type)
            .HasConversion<string>();

        // The property is mapped to a column named Type, not ClashType.
        builder
            .Property(t => t.Type)
            .HasColumnName(Columns.ClashType)
            .IsRequired();

        builder
            .Property(t => t.ResolvedDate)
            .HasColumnName(Columns.ResolvedDate);

        builder
            .Property(t => t.InternalComment)
            .HasColumnName(Columns.InternalComment);

        builder
            .Property(t => t.ExternalComment)
            .HasColumnName(Columns.ExternalComment);

        // Adds the shared audit columns after the entity's own.
        builder.AddAuditableProperties();
    }

    internal struct Table
    {
        internal const string
            Schema = "programme",
            Name = "Clash";
    }

    internal struct Columns
    {
        internal const string
            Id = "Id",
            Session1Id = "Session1Id",
            Session2Id = "Session2Id",
            Presentation1Id = "Presentation1Id",
            Presentation2Id = "Presentation2Id",
            ParticipantId = "ParticipantId",
            Activity1Type = "Activity1Type",
            Activity2Type = "Activity2Type",
            ClashType = "Type",
            ResolvedDate = "ResolvedDate",
            InternalComment = "InternalComment",
            ExternalComment = "ExternalComment";
    }
}
