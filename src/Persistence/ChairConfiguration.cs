/*
 * Maps chair entities onto the programme.Chair table and adds one unique index over participant
 * and session. All other column mapping is left to Entity Framework Core conventions or to
 * subclasses that override Configure.
 */
using dalrimex.Programme.Core.Domain.Chairs;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class ChairConfiguration<TChair> : IEntityTypeConfiguration<TChair> where TChair : class, IChair
{
    public virtual void Configure(EntityTypeBuilder<TChair> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TChair> builder)
    {
        // Unique index: enforce one chair record per participant + session pair
        builder.HasIndex(t => new { t.ParticipantId, t.SessionId })
            .IsUnique();
    }

    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "Chair";
    }
}
