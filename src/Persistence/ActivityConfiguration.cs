/*
 * Shared Entity Framework Core mapping base for activity entities. Configure sets
 * table-per-concrete-type mapping, a database-generated key, required participant, event, session
 * and key columns, optional reference, order and comment columns, and auditable columns. Column
 * names come from the Columns constants.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Activities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class ActivityConfiguration<TActivity>
    : IEntityTypeConfiguration<TActivity> where TActivity : class, IActivity {
    public virtual void Configure(EntityTypeBuilder<TActivity> builder) {
        builder.UseTpcMappingStrategy();

        // With table-per-concrete-type mapping and a null table name, TActivity gets no table of
        // its own, and each concrete mapped subtype stores all these columns in its own table.
        builder.ToTable((string?)null);

        builder
            .HasKey(t => t.Id);

        builder
            .Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .IsRequired()
            .HasDefaultValueSql("uuid_generate_v4()");

        builder
            .Property(t => t.ParticipantId)
            .HasColumnName(Columns.ParticipantId)
            .IsRequired();

        builder
            .Property(t => t.EventId)
            .HasColumnName(Columns.EventId)
            .IsRequired();

        builder
            .Property(t => t.SessionId)
            .HasColumnName(Columns.SessionId)
            .IsRequired();

        builder
            .Property(t => t.Key)
            .HasColumnName(Columns.Key)
            .IsRequired();

        builder
            .Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);

        builder
            .Property(t => t.Order)
            .HasColumnName(Columns.Order);

        builder
            .Property(t => t.InternalComment)
            .HasColumnName(Columns.InternalComment);

        builder
            .AddAuditableProperties();
    }

    /// <summary>
    /// Column names equal the IActivity property names through nameof, so renaming an interface
    /// property renames its column and needs a migration.
    /// </summary>
    internal struct Columns {
        public const string Id = nameof(IActivity.Id);
        public const string ParticipantId = nameof(IActivity.ParticipantId);
        public const string EventId = nameof(IActivity.EventId);
        public const string SessionId = nameof(IActivity.SessionId);
        public const string Key = nameof(IActivity.Key);
        public const string ExternalReference = nameof(IActivity.ExternalReference);
        public const string Order = nameof(IActivity.Order);
        public const string InternalComment = nameof(IActivity.InternalComment);
    }
}
