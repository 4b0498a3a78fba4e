/*
 * Maps anomaly settings entities onto the programme.AnomalySettings table, using the same
 * Configure-then-ConfigureEntity split as the anomaly mapping. Each row is identified by its event
 * id and anomaly type together, not by a single id column.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Settings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class AnomalySettingsConfiguration<TAnomalySettings> : IEntityTypeConfiguration<TAnomalySettings>
    where TAnomalySettings : class, IAnomalySettings
{
    public virtual void Configure(EntityTypeBuilder<TAnomalySettings> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    // Note: Made protected so it can be called if a property situation diverges from the general configuration
    protected void ConfigureEntity(EntityTypeBuilder<TAnomalySettings> builder)
    {
        // The composite key allows at most one settings row for a given event and type, so saving
        // a second row for the same pair fails.
        builder.HasKey(t => new
        {
            t.EventId,
            t.Type
        });

        // Although EventId is part of the key, it also gets a database default from
        // uuid_generate_v4(), which applies only when an insert supplies no value.
        builder.Property(t => t.EventId)
            .HasColumnName(Columns.EventId)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired();

        builder.Property(t => t.Type)
            .HasColumnName(Columns.Type)
            .IsRequired()
            .HasConversion<string>();

        // Status, like Type, is persisted as text through a string conversion.
        builder.Property(t => t.Status)
            .HasColumnName(Columns.Status)
            .IsRequired()
            .HasConversion<string>();

        builder.Property(t => t.Order)
            .HasColumnName(Columns.Order)
            .IsRequired();

        builder.AddAuditableProperties();
    }

    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "AnomalySettings";
    }

    internal struct Columns
    {
        public const string EventId = "EventId";
        public const string Status = "Status";
        public const string Type = "Type";
        public const string Enabled = "Enabled";
        public const string Order = "Order";
    }
}
