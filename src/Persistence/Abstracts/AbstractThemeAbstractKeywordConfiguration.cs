/*
 * Maps a generic theme-to-keyword link entity to the abstracts.AbstractThemeAbstractKeyword table,
 * keyed on the pair of theme and keyword ids. Configure sets the table and then calls
 * ConfigureEntity, which holds the key, column and auditable mapping, so a subclass that overrides
 * Configure can still reuse that mapping.
 */
using dalrimex.Core.Extensions.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractThemeAbstractKeywords;

namespace dalrimex.Programme.Core.Persistence.Abstracts;

public abstract class AbstractThemeAbstractKeywordConfiguration<TAbstractThemeAbstractKeyword>: IEntityTypeConfiguration<TAbstractThemeAbstractKeyword>
    where TAbstractThemeAbstractKeyword : class, IAbstractThemeAbstractKeyword
{
    public virtual void Configure(EntityTypeBuilder<TAbstractThemeAbstractKeyword> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TAbstractThemeAbstractKeyword> builder)
    {
        // Composite key: each theme/keyword pair can be stored once, and neither id alone is
        // unique.
        builder.HasKey(t => new { t.ThemeId, t.KeywordId });

        builder.Property(t => t.ThemeId).HasColumnName(Columns.ThemeId).IsRequired();
        builder.Property(t => t.KeywordId).HasColumnName(Columns.KeywordId).IsRequired();

        builder.AddAuditableProperties();
    }

    internal struct Table
    {
        public const string Schema = "abstracts";
        public const string Name = "AbstractThemeAbstractKeyword";
    }

    internal struct Columns
    {
        public const string ThemeId = "ThemeId";
        public const string KeywordId = "KeywordId";
    }
}
