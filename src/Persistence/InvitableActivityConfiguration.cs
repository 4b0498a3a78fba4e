/*
 * Maps the invitation columns shared by every activity type that can be invited, as a base that
 * concrete entity configurations extend. Configure switches to table-per-concrete-type mapping and
 * sets a null table name for this type, so its rows live only in the concrete types' tables. It
 * then pins the four invitation properties to fixed column names, so those tables carry them under
 * the same names.
 */
using dalrimex.Programme.Core.Domain.Activities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class InvitableActivityConfiguration<TInvitableActivity> : IEntityTypeConfiguration<TInvitableActivity>
    where TInvitableActivity : class, IInvitableActivity
{
    /// <summary>
    /// Each constant is the nameof of itself, so column names stay the same even if the interface
    /// properties are renamed.
    /// </summary>
    internal struct Columns
    {
        public const string InvitationStatus = nameof(InvitationStatus);
        public const string ReplacementId = nameof(ReplacementId);
        public const string ConflictOfInterestAnswer = nameof(ConflictOfInterestAnswer);
        public const string ConflictOfInterestDetail = nameof(ConflictOfInterestDetail);
    }

    public virtual void Configure(EntityTypeBuilder<TInvitableActivity> builder)
    {
        builder
            .UseTpcMappingStrategy()
            .ToTable((string?)null);

        builder
            .Property(t => t.InvitationStatus)
            .IsRequired()
            .HasColumnName(Columns.InvitationStatus);

        builder
            .Property(t => t.ReplacementId)
            .HasColumnName(Columns.ReplacementId);

        builder
            .Property(t => t.ConflictOfInterestAnswer)
            .HasColumnName(Columns.ConflictOfInterestAnswer);

        builder
            .Property(t => t.ConflictOfInterestDetail)
            .HasColumnName(Columns.ConflictOfInterestDetail);
    }
}
