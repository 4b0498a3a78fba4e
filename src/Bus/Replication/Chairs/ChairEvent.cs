/*
 * Defines the message records used to replicate chair changes over the bus. Created and Updated
 * carry a chair's full state and both implement IChair. Deleted carries only the chair's
 * identifiers, and TagsUpdated carries tag ids to add and remove. The Bulk records wrap lists of
 * the single records through IDataMessage.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Chairs;

namespace dalrimex.Programme.Core.Bus.Replication.Chairs;

public static class ChairEvent
{
    /// <summary>
    /// Created has the same members as Updated, and both implement IChair, so a member added to
    /// IChair must be added to both records.
    /// </summary>
    public sealed record Created : IChair
    {
        public Guid Id { get; set; }
        public Guid ParticipantId { get; set; }
        public Guid SessionId { get; set; }
        public Guid EventId { get; set; }

        /// <summary>
        /// Key is required, so every object initializer must set it. The other optional strings are
        /// left null when not set.
        /// </summary>
        public required string Key { get; set; }
        public string? ExternalReference { get; set; }
        public int? Order { get; set; }
        public ActivityInvitationStatus InvitationStatus { get; set; }
        public Guid? ReplacementId { get; set; }
        public bool? ConflictOfInterestAnswer { get; set; }
        public string? ConflictOfInterestDetail { get; set; }
        public string? InternalComment { get; set; }
        public Guid? GroupId { get; set; }
        public string? GroupName { get; set; }

        /// <summary>
        /// The audit names default to an empty string, so they are never null even when a sender
        /// leaves them unset.
        /// </summary>
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }

    public sealed record Updated : IChair
    {
        public Guid Id { get; set; }
        public Guid ParticipantId { get; set; }
        public Guid SessionId { get; set; }
        public Guid EventId { get; set; }

        public required string Key { get; set; }
        public string? ExternalReference { get; set; }
        public int? Order { get; set; }
        public ActivityInvitationStatus InvitationStatus { get; set; }
        public Guid? ReplacementId { get; set; }
        public bool? ConflictOfInterestAnswer { get; set; }
        public string? ConflictOfInterestDetail { get; set; }
        public string? InternalComment { get; set; }
        public Guid? GroupId { get; set; }
        public string? GroupName { get; set; }

        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// Deleted does not implement IChair and carries only the four identifiers.
    /// </summary>
    public sealed record Deleted
    {
        public Guid Id { get; set; }
        public Guid ParticipantId { get; set; }
        public Guid SessionId { get; set; }
        public Guid EventId { get; set; }
    }

    public sealed record TagsUpdated
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Both tag lists default to empty, so a side with no changes is an empty sequence rather
        /// than null.
        /// </summary>
        public IEnumerable<Guid> AssociatedTagIds { get; set; } = [];
        public IEnumerable<Guid> DissociatedTagIds { get; set; } = [];
    }

    /// <summary>
    /// Data defaults to an empty list, so an unset bulk message holds zero items instead of null.
    /// </summary>
    public sealed record BulkCreated : IDataMessage<Created>
    {
        public IList<Created> Data { get; set; } = [];
    }

    public sealed record BulkUpdated : IDataMessage<Updated>
    {
        public IList<Updated> Data { get; set; } = [];
    }

    public sealed record BulkDeleted : IDataMessage<Deleted>
    {
        public IList<Deleted> Data { get; set; } = [];
    }
}
