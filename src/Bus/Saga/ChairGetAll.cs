/*
 * Declares the message contracts for reading all chairs in two forms: a lightweight pair whose
 * response carries participant and session id pairs, and a full pair whose response carries
 * complete chair records. In both pairs the step order puts the command at 0, before its response
 * at 1.
 */
namespace dalrimex.Programme.Core.Bus.Saga;

using dalrimex.Bus;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Annotations;
using dalrimex.Bus.Saga.Contracts;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Chairs;

public static class ChairGetAll
{
    /// <summary>
    /// The record has no members, so every instance equals every other and the request carries no
    /// filter.
    /// </summary>
    [Command, Step(Order = 0)]
    public sealed record IdsCommand : IEquatable<IdsCommand>;

    [Response, Step(Order = 1)]
    public sealed record IdsResponse : EntityResponseGetAllBase<IdsData>;

    public sealed record IdsData(Guid ParticipantId, Guid SessionId);


    [Command, Step(Order = 0)]
    public sealed record Command : IEquatable<Command>;

    [Response, Step(Order = 1)]
    public sealed record Response : EntityResponseGetAllBase<Data>;

    /// <summary>
    /// Implementing IChair lets these records be used wherever the domain chair shape is expected.
    /// </summary>
    public sealed record Data : IChair
    {
        public Guid Id { get; set; }

        public ActivityScope Scope { get; set; }

        public Guid ParticipantId { get; set; }

        public Guid SessionId { get; set; }

        public Guid EventId { get; set; }

        public string? ExternalReference { get; set; }

        public int Order { get; set; }

        public ActivityInvitationStatus InvitationStatus { get; set; }
    }
}
