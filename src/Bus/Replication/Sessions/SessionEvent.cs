/*
 * Defines the session messages sent over the bus for replication: single Created, Updated, Deleted
 * and TagsUpdated records, plus Bulk wrappers that carry lists of them through IDataMessage<T>.
 * Created and Updated carry the same full set of session fields and implement ISession. Deleted
 * carries only the session and event identifiers. TagsUpdated carries only tag id changes.
 */
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Sessions;

namespace dalrimex.Programme.Core.Bus.Replication.Sessions
{
    /// <summary>
    /// The static class only groups the nested records, so each message is referred to as
    /// SessionEvent.Created, SessionEvent.Deleted and so on.
    /// </summary>
    public static class SessionEvent
    {
        /// <summary>
        /// Key, CreatedBy and LastModifiedBy start as empty strings, so they are not null when a
        /// sender never sets them.
        /// </summary>
        public sealed record Created : ISession
        {
            public Guid Id { get; set; }
            public string Key { get; set; } = string.Empty;
            public Guid EventId { get; set; }
            public Guid? SessionTemplateId { get; set; }
            public Guid? RoomId { get; set; }
            public string? ExternalReference { get; set; }
            public string? Code { get; set; }
            public DateTime? StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public SessionStatus Status { get; set; }
            public bool IsPublished { get; set; }
            public DateTime? PublicationDate { get; set; }
            public string? Title { get; set; }
            public int? Order { get; set; }
            public bool IsPrivate { get; set; }
            public string? Description { get; set; }
            public string? OrganizedBy { get; set; }
            public int? ExpectedAudience { get; set; }
            public bool? IsAbstract { get; set; }
            public DatePartUsed? DatePartUsed { get; set; }
            public TimeSpan? Duration { get; set; }
            public bool ShouldApplySessionTemplate { get; set; }
            public string? InternalComment { get; set; }
            public string CreatedBy { get; set; } = string.Empty;
            public DateTime CreatedAt { get; set; }
            public string LastModifiedBy { get; set; } = string.Empty;
            public DateTime LastModifiedAt { get; set; }
        }

        /// <summary>
        /// Has the same members as Created, so the message type, not its payload, tells a consumer
        /// whether a session was created or changed.
        /// </summary>
        public sealed record Updated : ISession
        {
            public Guid Id { get; set; }
            public string Key { get; set; } = string.Empty;
            public Guid EventId { get; set; }
            public Guid? SessionTemplateId { get; set; }
            public Guid? RoomId { get; set; }
            public string? ExternalReference { get; set; }
            public string? Code { get; set; }
            public DateTime? StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public SessionStatus Status { get; set; }
            public bool IsPublished { get; set; }
            public DateTime? PublicationDate { get; set; }
            public string? Title { get; set; }
            public int? Order { get; set; }
            public bool IsPrivate { get; set; }
            public string? Description { get; set; }
            public string? OrganizedBy { get; set; }
            public int? ExpectedAudience { get; set; }
            public bool? IsAbstract { get; set; }
            public DatePartUsed? DatePartUsed { get; set; }
            public TimeSpan? Duration { get; set; }
            public bool ShouldApplySessionTemplate { get; set; }
            public string? InternalComment { get; set; }
            public string CreatedBy { get; set; } = string.Empty;
            public DateTime CreatedAt { get; set; }
            public string LastModifiedBy { get; set; } = string.Empty;
            public DateTime LastModifiedAt { get; set; }
        }

        /// <summary>
        /// Does not implement ISession, because it holds only the session Id and its EventId.
        /// </summary>
        public sealed record Deleted
        {
            public Guid Id { get; set; }
            public Guid EventId { get; set; }
        }

        /// <summary>
        /// Sends only the tag changes, not the full tag set; associating one tag and removing two
        /// gives one id in AssociatedTagIds and two in DissociatedTagIds.
        /// </summary>
        public sealed record TagsUpdated
        {
            public Guid Id { get; set; }
            /// <summary>
            /// Both lists start empty, so a change that only removes tags still sends an empty,
            /// non-null AssociatedTagIds.
            /// </summary>
            public IEnumerable<Guid> AssociatedTagIds { get; set; } = [];
            public IEnumerable<Guid> DissociatedTagIds { get; set; } = [];
        }

        /// <summary>
        /// Data starts as an empty list, so an unfilled batch carries zero items rather than null.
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

        /// <summary>
        /// Each item keeps its own session Id, so one batch can change tags on many sessions.
        /// </summary>
        public sealed record BulkTagsUpdated : IDataMessage<TagsUpdated>
        {
            public IList<TagsUpdated> Data { get; set; } = [];
        }
    }
}
