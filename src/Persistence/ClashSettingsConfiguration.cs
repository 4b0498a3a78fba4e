/*
 * Maps per-event clash-detection settings onto programme.ClashSettings. Configure sets the table,
 * then ConfigureEntity keys the row by EventId, marks both detection intervals and the busy-slot
 * flag as required, and adds the audit columns.
 */
using System.Diagnostics.CodeAnalysis;
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Settings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

[SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
public abstract class ClashSettingsConfiguration<TClashSettings> : IEntityTypeConfiguration<TClashSettings>
    where TClashSettings : class, IClashSettings
{
    public virtual void Configure(EntityTypeBuilder<TClashSettings> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TClashSettings> builder)
    {
        // Keying on EventId allows at most one settings row per event.
        builder.HasKey(t => t.EventId);

        builder
            .Property(t => t.EventId)
            .HasDefaultValueSql("uuid_generate_v4()")
            .HasColumnName(Columns.EventId)
            .IsRequired();

        // IsRequired makes this column NOT NULL, as it does for the room interval and the
        // busy-slot flag below.
        builder
            .Property(t => t.FacultyClashDetectionInterval)
            .HasColumnName(Columns.FacultyClashDetectionInterval)
            .IsRequired();

        builder
            .Property(t => t.RoomClashDetectionInterval)
            .HasColumnName(Columns.RoomClashDetectionInterval)
            .IsRequired();

        builder
            .Property(t => t.IsSpeakerBusySessionTimeSlot)
            .HasColumnName(Columns.IsSpeakerBusySessionTimeSlot)
            .IsRequired();

        // Audit columns are appended after the settings' own columns.
        builder.AddAuditableProperties();
    }

    internal struct Table
    {
        internal const string 
            Schema = "programme",
            Name = "ClashSettings";
    }

    /// <summary>
    /// Each column name matches its property name one for one.
    /// </summary>
    internal struct Columns
    {
        internal const string
            EventId = "EventId",
            FacultyClashDetectionInterval = "FacultyClashDetectionInterval",
            RoomClashDetectionInterval = "RoomClashDetectionInterval",
            IsSpeakerBusySessionTimeSlot = "IsSpeakerBusySessionTimeSlot";
    }
}
