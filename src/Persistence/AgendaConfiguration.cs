/*
 * Maps agenda entities of type TAgenda to the programme.Agenda table, keyed by participant and
 * session.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Agendas;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class AgendaConfiguration<TAgenda>
    : IEntityTypeConfiguration<TAgenda> where TAgenda : class, IAgenda {
    public virtual void Configure(EntityTypeBuilder<TAgenda> builder) {
        builder
            .ToTable(Table.Name, Table.Schema);

        // Configure only picks the table, and ConfigureEntity holds the key and column setup, so a
        // subclass that overrides Configure to map elsewhere can still reuse it.
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TAgenda> builder) {
        // Composite key: one agenda row per participant and session pair, so a second row for the
        // same pair conflicts.
        builder
            .HasKey(t => new { t.ParticipantId, t.SessionId });

        builder
            .Property(t => t.ParticipantId)
            .HasColumnName(Columns.ParticipantId)
            .IsRequired();

        builder
            .Property(t => t.SessionId)
            .HasColumnName(Columns.SessionId)
            .IsRequired();

        builder
            .AddAuditableProperties();
    }

    internal struct Table {
        public const string Schema = "programme";
        public const string Name = "Agenda";
    }

    internal struct Columns {
        public const string ParticipantId = nameof(IAgenda.ParticipantId);
        public const string SessionId = nameof(IAgenda.SessionId);
    }
}
