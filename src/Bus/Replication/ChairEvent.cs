/*
 * Defines the chair replication messages. Created and Updated carry a chair's full state through
 * IChair, while Deleted carries only the identifiers needed to find the removed chair. The Bulk
 * records wrap lists of these messages through IDataMessage.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Core;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Chairs;

namespace dalrimex.Programme.Core.Bus.Replication;

public static class ChairEvent
{
    /// <summary>
    /// Has the same properties as Updated, so only the record type tells a creation apart from a
    /// change.
    /// </summary>
    public record Created : IChair
    {
        public Guid Id { get; init; }
        public ActivityScope Scope { get; init; }
        public Guid ParticipantId { get; init; }
        public Guid SessionId { get; init; }
        public Guid EventId { get; init; }
        public string ExternalReference { get; init; }
        public int Order { get; init; }
        public ActivityInvitationStatus InvitationStatus { get; init; }
    }

    public record Updated : IChair
    {
        public Guid Id { get; init; }
        public ActivityScope Scope { get; init; }
        public Guid ParticipantId { get; init; }
        public Guid SessionId { get; init; }
        public Guid EventId { get; init; }
        public string ExternalReference { get; init; }
        public int Order { get; init; }
        public ActivityInvitationStatus InvitationStatus { get; init; }
    }

    /// <summary>
    /// Does not implement IChair and has no Scope, order or status, so a consumer must find the
    /// removed chair by these identifiers.
    /// </summary>
    public record Deleted
    {
        public Guid Id { get; init; }
        public Guid ParticipantId { get; init; }
        public Guid SessionId { get; init; }
    }

    /// <summary>
    /// The constraint accepts Created or any record derived from it, and each Bulk record follows
    /// the same pattern for its message type.
    /// </summary>
    public record BulkCreated<TCreated> : IDataMessage<TCreated> where TCreated : Created
    {
        /// <summary>
        /// If no list is given at initialization, Data is an empty list rather than null.
        /// </summary>
        public IList<TCreated> Data { get; init; } = new List<TCreated>(); //Constraint requires not-null values on instances.
    }

    public record BulkUpdated<TUpdated> : IDataMessage<TUpdated> where TUpdated : Updated
    {
        public IList<TUpdated> Data { get; init; } = new List<TUpdated>(); //Constraint requires not-null values on instances.
    }

    public record BulkDeleted<TDeleted> : IDataMessage<TDeleted> where TDeleted : Deleted
    {
        public IList<TDeleted> Data { get; init; } = new List<TDeleted>(); //Constraint requires not-null values on instances.
    }
}
