/*
 * Holds the saga-bus messages for reading chairs: an ids-only request and reply, and a full
 * request whose reply lists Data records. Both requests carry a nullable EventId to scope them to
 * one event, the full one also an optional Since time, and both replies build on the shared
 * get-all response base.
 */
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Contracts;
using dalrimex.Programme.Core.Domain.Chairs;
using dalrimex.Programme.Core.Domain.Activities;

namespace dalrimex.Programme.Core.Bus.Saga.Chairs;

public static class ChairGetAll
{
    /// <summary>
    /// Answered by IdsResponse, whose list carries Guid ids only.
    /// </summary>
    public sealed record IdsCommand : IEventScopedCommand
    {
        public Guid? EventId { get; init; }
    }

    public sealed record IdsResponse: EntityResponseGetAllBase<Guid>
    {
        /// <summary>
        /// The EventId of the IdsCommand answered; null when the list holds the ids of every event.
        /// </summary>
        public Guid? EventId { get; init; }
    }

    /// <summary>
    /// Implements ISinceFilteredCommand in addition to event scoping, so it is the only request
    /// here that carries Since.
    /// </summary>
    public sealed record Command : IEventScopedCommand, ISinceFilteredCommand
    {
        public Guid? EventId { get; init; }
        public DateTime? Since { get; init; }
    }

    public sealed record Response: EntityResponseGetAllBase<Data>;

    /// <summary>
    /// Key is required, so every object initializer must set it; the null! initializer only
    /// silences the nullable warning.
    /// </summary>
    public sealed record Data : IChair
    {
        public Guid Id { get; set; }
        public Guid ParticipantId { get; set; }
        public Guid SessionId { get; set; }
        public Guid EventId { get; set; }
        public required string Key { get; set; } = null!;
        public string? ExternalReference { get; set; } = null!;
        public int? Order { get; set; }
        public ActivityInvitationStatus InvitationStatus { get; set; }
        public Guid? ReplacementId { get; set; }
        public bool? ConflictOfInterestAnswer { get; set; }
        public string? ConflictOfInterestDetail { get; set; }
        public string? InternalComment { get; set; }
        /// <summary>
        /// Defaults to an empty string, not null, when a sender leaves it unset.
        /// </summary>
        public string? CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string? LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }

    }
}
