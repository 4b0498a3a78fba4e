/*
 * Maps a tag type entity type onto the programme.TagType table with its key, a unique index,
 * column names and audit properties. Configure chooses the table and hands the rest to
 * ConfigureEntity, which subclasses can call from their own Configure.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.TagTypes;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class TagTypeConfiguration<TTagType> : IEntityTypeConfiguration<TTagType>
    where TTagType : class, ITagType
{
    internal struct Columns
    {
        public const string Id = nameof(Id);
        public const string EventId = nameof(EventId);
        public const string Label = nameof(Label);
        public const string ProgrammeEntity = nameof(ProgrammeEntity);
        public const string Order = nameof(Order);
        public const string Min = nameof(Min);
        public const string Max = nameof(Max);
        public const string ExternalReference = nameof(ExternalReference);
        public const string ExternalSessionDisplayMode = nameof(ExternalSessionDisplayMode);
    }

    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "TagType";
    }
       
    public virtual void Configure(EntityTypeBuilder<TTagType> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TTagType> builder)
    {
        builder.HasKey(t => new { t.Id });
        // Uniqueness spans three columns: within one event, the same Label may be reused only for
        // a different ProgrammeEntity value.
        builder.HasIndex(t => new { t.EventId, t.Label, t.ProgrammeEntity }).IsUnique();

        builder.Property(t => t.Id).IsRequired()
            .HasColumnName(Columns.Id).HasDefaultValueSql("uuid_generate_v4()");
        builder.Property(t => t.EventId).IsRequired()
            .HasColumnName(Columns.EventId);
        builder.Property(t => t.Label).IsRequired()
            .HasColumnName(Columns.Label);
        builder.Property(t => t.ProgrammeEntity).IsRequired()
            .HasColumnName(Columns.ProgrammeEntity);
        // Unlike the tag and tag group mappings, Order is required here.
        builder.Property(t => t.Order).IsRequired()
            .HasColumnName(Columns.Order);
        // Min and Max are mapped without IsRequired, so their nullability follows their CLR types.
        builder.Property(t => t.Min)
            .HasColumnName(Columns.Min);
        builder.Property(t => t.Max)
            .HasColumnName(Columns.Max);
        builder.Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);
        // HasConversion<string> stores this value as text and converts it back when read, so the
        // stored strings must parse back to the property's type.
        builder.Property(t => t.ExternalSessionDisplayMode).IsRequired()
            .HasColumnName(Columns.ExternalSessionDisplayMode).HasConversion<string>();

        builder.AddAuditableProperties();
    }
}
