/*
 * Maps the join between an abstract and a keyword onto the abstracts.AbstractAbstractKeyword table
 * for Entity Framework Core. Configure sets the table and then calls ConfigureEntity for the key,
 * the columns and the auditing. A derived class can override Configure and still reuse
 * ConfigureEntity.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractAbstractKeywords;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence.Abstracts;

public abstract class AbstractAbstractKeywordConfiguration<TAbstractAbstractKeyword>
    : IEntityTypeConfiguration<TAbstractAbstractKeyword> where TAbstractAbstractKeyword : class, IAbstractAbstractKeyword
{
    internal struct Table
    {
        public const string Schema = "abstracts";
        public const string Name = "AbstractAbstractKeyword";
    }

    internal struct Columns
    {
        /// <summary>
        /// Column names come from nameof, so renaming an interface property also renames its
        /// column.
        /// </summary>
        public const string AbstractId = nameof(IAbstractAbstractKeyword.AbstractId);
        public const string KeywordId = nameof(IAbstractAbstractKeyword.KeywordId);
    }

    public virtual void Configure(EntityTypeBuilder<TAbstractAbstractKeyword> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TAbstractAbstractKeyword> builder)
    {
        // The composite key lets each abstract and keyword pair appear only once.
        builder.HasKey(t => new { t.AbstractId, t.KeywordId });
        builder.Property(t => t.AbstractId).HasColumnName(Columns.AbstractId).IsRequired();
        builder.Property(t => t.KeywordId).HasColumnName(Columns.KeywordId).IsRequired();

        builder.AddAuditableProperties();
    }
}
