/*
 * Groups the bus message contracts for reading speakers in bulk: a lighter ids command and
 * response, and a full command and response whose items are Data records.
 */
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Contracts;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Speakers;

namespace dalrimex.Programme.Core.Bus.Saga;

public static class SpeakerGetAll
{
    public sealed record IdsCommand;
    public sealed record IdsResponse : EntityResponseGetAllBase<IdsData>;
    /// <summary>
    /// Each id item pairs a participant with a presentation and carries no speaker Id of its own.
    /// </summary>
    public sealed record IdsData(Guid ParticipantId, Guid PresentationId);
    
    public sealed record Command;
    public sealed record Response : EntityResponseGetAllBase<Data>;
    /// <summary>
    /// Settable properties let a Data item be filled one property at a time while still meeting
    /// ISpeaker.
    /// </summary>
    public sealed record Data : ISpeaker
    {
        public Guid Id { get; set; }
        public ActivityScope Scope { get; set; }
        public Guid ParticipantId   { get; set; }
        public Guid PresentationId  { get; set; }
        public Guid EventId { get; set; }
        public string? ExternalReference { get; set; }
        public int Order { get; set; }
        public ActivityInvitationStatus InvitationStatus { get; set; }
    }
}
