/*
 * Maps a room entity type onto the programme.Room table through EF Core. Configure sets the table
 * and then calls ConfigureEntity, which declares a surrogate Id key with a database-generated UUID
 * default, required EventId, Key and Name columns, and the audit columns from
 * AddAuditableProperties.
 */
using dalrimex.Programme.Core.Domain.Rooms;
using dalrimex.Core.Extensions.Persistence;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.Programme.Core.Persistence;

public abstract class RoomConfiguration<TRoom> : IEntityTypeConfiguration<TRoom>
    where TRoom : class, IRoom
{
    public virtual void Configure(EntityTypeBuilder<TRoom> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TRoom> builder)
    {
        builder.HasKey(t => t.Id);

        // Two rooms in the same event cannot share a name, but one name may repeat across events.
        // For example, "Hall A" in event X and again in event Y is accepted, while a second "Hall
        // A" in event X fails when it is saved.
        builder.HasIndex(t => new { t.EventId, t.Name })
            .IsUnique();

        builder.Property(t => t.Id)
            .IsRequired()
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()");

        builder.Property(t => t.EventId)
            .IsRequired()
            .HasColumnName(Columns.EventId);

        builder.Property(t => t.Key)
            .IsRequired()
            .HasColumnName(Columns.Key);

        builder.Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);

        builder.Property(t => t.Name)
            .IsRequired()
            .HasColumnName(Columns.Name);

        builder.Property(t => t.Capacity)
            .HasColumnName(Columns.Capacity);

        builder.Property(t => t.Order)
            .HasColumnName(Columns.Order);

        builder.AddAuditableProperties();
    }

    internal struct Columns {
        public const string Id = "Id";
        public const string EventId = "EventId";
        public const string Key = "Key";
        public const string ExternalReference = "ExternalReference";
        public const string Name = "Name";
        public const string Capacity = "Capacity";
        public const string Order = "Order";
    }

    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "Room";
    }
}
