/*
 * Maps a per-tag prefix entity to programme.NumberingTagPrefix, holding session and presentation
 * prefixes for one tag within one event. As in the counter configuration, Configure chooses the
 * table and ConfigureEntity carries the key and columns. A derived configuration can therefore
 * remap the table and reuse the rest.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Numberings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class NumberingTagPrefixConfiguration<TNumberingTagPrefix>
    : IEntityTypeConfiguration<TNumberingTagPrefix>
    where TNumberingTagPrefix : class, INumberingTagPrefix
{
    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "NumberingTagPrefix";
    }

    internal struct Columns
    {
        public const string EventId = nameof(EventId);
        public const string TagId = nameof(TagId);
        public const string SessionPrefix = nameof(SessionPrefix);
        public const string PresentationPrefix = nameof(PresentationPrefix);
    }

    public virtual void Configure(EntityTypeBuilder<TNumberingTagPrefix> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TNumberingTagPrefix> builder)
    {
        // The composite key allows one row per tag and event pair, so saving a second row with the
        // same TagId and EventId fails.
        builder
            .HasKey(t => new { t.TagId, t.EventId });
        
        builder
            .Property(t => t.TagId)
            .IsRequired()
            .HasColumnName(Columns.TagId);

        builder
            .Property(t => t.EventId)
            .IsRequired()
            .HasColumnName(Columns.EventId);

        builder
            .Property(t => t.SessionPrefix)
            .HasColumnName(Columns.SessionPrefix);

        builder
         .Property(t => t.PresentationPrefix)
            .HasColumnName(Columns.PresentationPrefix);

        // Runs the shared auditable-property extension on the same builder after the entity's own
        // columns are mapped.
        builder.AddAuditableProperties();
    }
}
