/*
 * Maps a tag entity type onto the programme.Tag table for Entity Framework Core. It fixes the
 * column names, required properties, key, a unique index and the audit columns. Configure picks
 * the table and then calls ConfigureEntity, which holds all the property rules, so a subclass that
 * overrides Configure can still reuse them.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Tags;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class TagConfiguration<TTag> : IEntityTypeConfiguration<TTag>
    where TTag : class, ITag
{
    /// <summary>
    /// Each constant comes from nameof, so a column name equals its constant's name; for example,
    /// Label maps to the column "Label", and renaming a constant renames the database column.
    /// </summary>
    internal struct Columns
    {
        public const string Id = nameof(Id);
        public const string EventId = nameof(EventId);
        public const string TagTypeId = nameof(TagTypeId);
        public const string TagGroupId = nameof(TagGroupId);
        public const string ExternalReference = nameof(ExternalReference);
        public const string Label = nameof(Label);
        public const string Order = nameof(Order);
        public const string BackgroundColor = nameof(BackgroundColor);
        public const string FontColor = nameof(FontColor);
        public const string BorderColor = nameof(BorderColor);
        public const string IsConflictOfInterestHidden = nameof(IsConflictOfInterestHidden);
    }

    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "Tag";
    }
       
    /// <summary>
    /// An override can map a different table but should still call ConfigureEntity, or the key,
    /// index and column mappings are lost.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TTag> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TTag> builder)
    {
        builder.HasKey(t => new { t.Id });
        // Label is unique only within a tag type: "Keynote" may appear under two different types,
        // but the database rejects a second "Keynote" under the same TagTypeId.
        builder.HasIndex(t => new { t.TagTypeId, t.Label }).IsUnique();

        // When no Id is supplied, PostgreSQL's uuid_generate_v4() fills it on insert.
        builder.Property(t => t.Id).IsRequired()
            .HasColumnName(Columns.Id).HasDefaultValueSql("uuid_generate_v4()");
        builder.Property(t => t.EventId).IsRequired()
            .HasColumnName(Columns.EventId);
        builder.Property(t => t.TagTypeId).IsRequired()
            .HasColumnName(Columns.TagTypeId);
        builder.Property(t => t.TagGroupId)
            .HasColumnName(Columns.TagGroupId);
        builder.Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);
        builder.Property(t => t.Label).IsRequired()
            .HasColumnName(Columns.Label);
        builder.Property(t => t.Order)
            .HasColumnName(Columns.Order);
        builder.Property(t => t.BackgroundColor)
            .HasColumnName(Columns.BackgroundColor);
        builder.Property(t => t.FontColor)
            .HasColumnName(Columns.FontColor);
        builder.Property(t => t.BorderColor)
            .HasColumnName(Columns.BorderColor);
        builder.Property(t => t.IsConflictOfInterestHidden)
            .HasColumnName(Columns.IsConflictOfInterestHidden);

        builder.AddAuditableProperties();
    }
}
