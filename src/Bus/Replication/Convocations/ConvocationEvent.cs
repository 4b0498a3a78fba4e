/*
 * Defines the message records for convocation replication. Created carries a convocation's full
 * state and implements IConvocation, Deleted carries only the identifying ids, and the two bulk
 * records wrap lists of either kind as their Data.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Convocations;

namespace dalrimex.Programme.Core.Bus.Replication.Convocations;

/// <summary>
/// Messages sent when a participant is convoked to or removed from a session, singly or as a batch.
/// </summary>
public static class ConvocationEvent
{
    public sealed record Created : IConvocation
    {
        public Guid Id { get; set; }
        public Guid EventId { get; set; }
        public Guid ParticipantId { get; set; }
        public Guid SessionId { get; set; }
        /// <summary>
        /// Being required, Key must be set in every object initializer that builds a Created.
        /// </summary>
        public required string Key { get; set; }
        /// <summary>
        /// The null! only silences the nullable warning, so ExternalReference stays null at runtime
        /// until it is assigned.
        /// </summary>
        public string ExternalReference { get; set; } = null!;
        public int? Order { get; set; }
        public string InternalComment { get; set; } = null!;
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }

    public sealed record Deleted
    {
        public Guid Id { get; set; }
        public Guid EventId { get; set; }
        public Guid ParticipantId { get; set; }
        public Guid SessionId { get; set; }
    }

    public sealed record BulkCreated : IDataMessage<Created>
    {
        public BulkCreated()
        {
            // Data starts as an empty list, so a new batch can be appended to straight away
            // without a null check.
            Data = [];
        }

        public IList<Created> Data { get; set; }
    }

    public sealed record BulkDeleted : IDataMessage<Deleted>
    {
        public BulkDeleted()
        {
            Data = [];
        }

        public IList<Deleted> Data { get; set; }
    }
}
