/*
 * Defines the request and reply records for listing tags: one pair returns only tag ids, and the
 * other returns full tag rows as Data. Both commands carry an optional EventId that is null by
 * default, and the full-list command also has an optional Since time.
 */
using dalrimex.Bus.Commands;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Queries;
using dalrimex.Programme.Core.Domain.Tags;

namespace dalrimex.Programme.Core.Bus.Saga.Tags
{
    public static class TagGetAll
    {
        /// <summary>
        /// Asks for tag ids only; EventId is init-only, so a caller can set it only with an object
        /// initializer.
        /// </summary>
        public sealed record IdsCommand : IEventScopedCommand
        {
            public Guid? EventId { get; init; } = null;
        }

        public sealed record IdsResponse : EntityResponseGetAllBase<Guid>
        {
            /// <summary>
            /// The EventId of the IdsCommand answered; null when the list holds the ids of every event.
            /// </summary>
            public Guid? EventId { get; init; }
        }
    
        public sealed record Command : IEventScopedCommand, ISinceFilteredCommand
        {
            public Guid? EventId { get; init; } = null;
            public DateTime? Since { get; init; } = null;
        }

        /// <summary>
        /// Carries Data items rather than ids, and unlike IdsResponse it does not echo the
        /// requested EventId.
        /// </summary>
        public sealed record Response : EntityResponseGetAllBase<Data>;
    
        /// <summary>
        /// Holds one tag with settable properties; optional fields such as TagGroupId, Order and
        /// the colours start as null, while Label and the audit names start empty rather than null.
        /// </summary>
        public sealed record Data : ITag
        {
            public Guid Id { get; set; }

            public Guid EventId { get; set; }

            public Guid TagTypeId { get; set; }

            public Guid? TagGroupId { get; set; } = null;

            public string? ExternalReference { get; set; } = null;

            public string Label { get; set; } = string.Empty;

            public int? Order { get; set; } = null;

            public string? BackgroundColor { get; set; } = null;

            public string? FontColor { get; set; } = null;

            public string? BorderColor { get; set; } = null;

            public bool IsConflictOfInterestHidden { get; set; } = false;

            public string CreatedBy { get; set; } = string.Empty;

            public DateTime CreatedAt { get; set; }

            public string LastModifiedBy { get; set; } = string.Empty;

            public DateTime LastModifiedAt { get; set; }
        }
    }
}
