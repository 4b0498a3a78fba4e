/*
 * Maps a settings entity type onto the programme.ProgrammeOnlineSettings table through EF Core,
 * keyed by EventId with a database-generated UUID default. Configure sets the table first and then
 * calls ConfigureEntity, which declares the key, the column names and the audit columns from
 * AddAuditableProperties; a subclass that overrides Configure can still call ConfigureEntity to
 * keep the same column mapping.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Settings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class ProgrammeOnlineSettingsConfiguration<TSettings> : IEntityTypeConfiguration<TSettings>
    where TSettings : class, IProgrammeOnlineSettings
{
    public virtual void Configure(EntityTypeBuilder<TSettings> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }
    
    protected void ConfigureEntity(EntityTypeBuilder<TSettings> builder)
    {
        // EventId is the primary key, so each event has at most one settings row.
        builder.HasKey(t => t.EventId);
        
        builder.Property(t => t.EventId)
            .IsRequired()
            .HasColumnName(Columns.EventId)
            .HasDefaultValueSql("uuid_generate_v4()");
        
        builder.Property(t => t.Field1)
            .HasColumnName(Columns.Field1);
        
        builder.Property(t => t.Field2)
            .HasColumnName(Columns.Field2);
        
        builder.AddAuditableProperties();
    }
    
    internal struct Columns {
        public const string EventId = "EventId";
        public const string Field1 = "Field1";
        public const string Field2 = "Field2";
    }

    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "ProgrammeOnlineSettings";
    }
}
