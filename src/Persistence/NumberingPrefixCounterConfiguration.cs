/*
 * Maps a counter entity with event, scope, prefix and counter columns to the
 * programme.NumberingPrefixCounter table. Configure only sets the table and then calls
 * ConfigureEntity, which holds the key, columns and defaults. A subclass that overrides Configure
 * to use another table can still call ConfigureEntity to keep the same mapping.
 */
using dalrimex.Programme.Core.Domain.Numberings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class NumberingPrefixCounterConfiguration<TNumberingPrefixCounter>
    : IEntityTypeConfiguration<TNumberingPrefixCounter>
    where TNumberingPrefixCounter : class, INumberingPrefixCounter
{
    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "NumberingPrefixCounter";
    }
     
    internal struct Columns
    {
        public const string Id = nameof(Id);
        public const string EventId = nameof(EventId);
        public const string Scope = nameof(Scope);
        public const string Prefix = nameof(Prefix);
        public const string Counter = nameof(Counter);
    }

    public virtual void Configure(EntityTypeBuilder<TNumberingPrefixCounter> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TNumberingPrefixCounter> builder)
    {
        builder
            .HasKey(t => t.Id);

        // When an insert carries no Id, PostgreSQL fills it with uuid_generate_v4(), which needs
        // the uuid-ossp extension installed in the database.
        builder
            .Property(t => t.Id)
            .IsRequired()
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()");
        
        builder
            .Property(t => t.EventId)
            .IsRequired()
            .HasColumnName(Columns.EventId);
        
        builder
            .Property(t => t.Scope)
            .IsRequired()
            .HasColumnName(Columns.Scope);
        
        builder
            .Property(t => t.Prefix)
            .HasColumnName(Columns.Prefix);
        
        // EF Core leaves a property still at its CLR default out of the insert, so a new row whose
        // Counter was never set starts at 1 rather than 0.
        builder
            .Property(t => t.Counter)
            .IsRequired()
            .HasColumnName(Columns.Counter)
            .HasDefaultValue(1);
    }
}
