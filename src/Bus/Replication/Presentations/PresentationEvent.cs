/*
 * Defines the bus messages for presentations. Created and Updated have the same members and carry
 * a presentation's whole state. Deleted carries only identifiers, including the session's, and
 * each Bulk record wraps a list of one of the three kinds. The messages are records, so equality
 * compares their members. Data is a list, though, so two bulk messages with equal items are equal
 * only when they share the same list instance.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Presentations;

namespace dalrimex.Programme.Core.Bus.Replication.Presentations
{
    /// <summary>
    /// Message contracts for replicating presentations to other services, grouped as nested records so
    /// each kind has its own message type on the bus.
    /// </summary>
    public static class PresentationEvent
    {
        /// <summary>
        /// Carries the full presentation state, so a consumer can build its copy from this message
        /// alone.
        /// </summary>
        public sealed record Created : IPresentation
        {
            public Guid Id { get; set; }
            /// <summary>
            /// Key, Title, CreatedBy and LastModifiedBy start empty rather than null, so a message
            /// sent without them still carries non-null strings.
            /// </summary>
            public string Key { get; set; } = string.Empty;
            public Guid EventId { get; set; }
            public Guid SessionId { get; set; }
            public Guid? AbstractId { get; set; }
            public string? ExternalReference { get; set; }
            public string? Code { get; set; }
            public DateTime? StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public int? Order { get; set; }
            public string Title { get; set; } = string.Empty;
            public string? Description { get; set; }
            public TimeSpan? Duration { get; set; }
            public string? InternalComment { get; set; }
            public string CreatedBy { get; set; } = string.Empty;
            public DateTime CreatedAt { get; set; }
            public string LastModifiedBy { get; set; } = string.Empty;
            public DateTime LastModifiedAt { get; set; }
        }

        /// <summary>
        /// Carries the whole record rather than the changed fields.
        /// </summary>
        public sealed record Updated : IPresentation
        {
            public Guid Id { get; set; }
            public string Key { get; set; } = string.Empty;
            public Guid EventId { get; set; }
            public Guid SessionId { get; set; }
            public Guid? AbstractId { get; set; }
            public string? ExternalReference { get; set; }
            public string? Code { get; set; }
            public DateTime? StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public int? Order { get; set; }
            public string Title { get; set; } = string.Empty;
            public string? Description { get; set; }
            public TimeSpan? Duration { get; set; }
            public string? InternalComment { get; set; }
            public string CreatedBy { get; set; } = string.Empty;
            public DateTime CreatedAt { get; set; }
            public string LastModifiedBy { get; set; } = string.Empty;
            public DateTime LastModifiedAt { get; set; }
        }

        /// <summary>
        /// Only the identifiers are sent.
        /// </summary>
        public sealed record Deleted
        {
            public Guid Id { get; set; }
            public Guid EventId { get; set; }
            /// <summary>
            /// Unlike the room and tag type deletions, a deleted presentation also names its
            /// session.
            /// </summary>
            public Guid SessionId { get; set; }
        }

        public sealed record BulkCreated : IDataMessage<Created>
        {
            /// <summary>
            /// Data starts as an empty list, so a bulk message that nobody fills carries no items
            /// instead of null.
            /// </summary>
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
}
