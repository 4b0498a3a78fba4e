/*
 * Maps a tag group entity type onto the programme.TagGroup table, with the same split as the tag
 * mapping. Configure names the table, and ConfigureEntity sets the key, unique index, columns and
 * audit properties.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.TagGroups;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class TagGroupConfiguration<TTagGroup> : IEntityTypeConfiguration<TTagGroup>
    where TTagGroup : class, ITagGroup
{
    internal struct Columns
    {
        public const string Id = nameof(Id);
        public const string EventId = nameof(EventId);
        public const string TagTypeId = nameof(TagTypeId);
        public const string Label = nameof(Label);
        public const string Order = nameof(Order);
    }

    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "TagGroup";
    }
       
    public virtual void Configure(EntityTypeBuilder<TTagGroup> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TTagGroup> builder)
    {
        builder.HasKey(t => new { t.Id });
        // Group labels must be unique per tag type, so two groups called "Day 1" can exist only
        // under different TagTypeId values.
        builder.HasIndex(t => new { t.TagTypeId, t.Label }).IsUnique();

        builder.Property(t => t.Id).IsRequired()
            .HasColumnName(Columns.Id).HasDefaultValueSql("uuid_generate_v4()");
        builder.Property(t => t.EventId).IsRequired()
            .HasColumnName(Columns.EventId);
        builder.Property(t => t.TagTypeId).IsRequired()
            .HasColumnName(Columns.TagTypeId);
        builder.Property(t => t.Label).IsRequired()
            .HasColumnName(Columns.Label);
        // Order has no IsRequired call, so whether it may be null follows its CLR type.
        builder.Property(t => t.Order)
            .HasColumnName(Columns.Order);

        builder.AddAuditableProperties();
    }
}
