/*
 * Describes an audited, keyed activity that ties a participant to an event and a session, and
 * lists invitation statuses.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Activities;

public interface IActivity : IKey, IExternalReference, IAuditable
{
    Guid Id { get; set; }
    Guid ParticipantId { get; set; }
    Guid EventId { get; set; }
    Guid SessionId { get; set; }
    int? Order { get; set; }
    string? InternalComment { get; set; }
}

/// <summary>
/// Values are explicit and out of declared order, so sorting by value puts Declined before
/// WaitingForAnswer.
/// </summary>
public enum ActivityInvitationStatus
{
    Unsent = 0,
    WaitingForAnswer = 4,
    Accepted = 5,
    Declined = 1,
    Replaced = 2,
    Cancelled = 3
}
