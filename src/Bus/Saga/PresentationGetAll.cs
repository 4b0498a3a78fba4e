/*
 * Declares the message contracts for reading all presentations, following the same two-form
 * pattern: an ids-only command and response, and a full command and response returning
 * presentation records. Each command has step order 0 and each response step order 1, and both
 * commands are memberless, so a request carries no filter. The full records implement
 * IPresentation and include audit fields.
 */
namespace dalrimex.Programme.Core.Bus.Saga;

using dalrimex.Bus;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Annotations;
using dalrimex.Bus.Saga.Contracts;
using dalrimex.Programme.Core.Domain.Presentations;

public static class PresentationGetAll
{
    [Command, Step(0)]
    public sealed record IdsCommand : IEquatable<IdsCommand>;

    [Response, Step(1)]
    public sealed record IdsResponse : EntityResponseGetAllBase<Guid>;


    [Command, Step(0)]
    public sealed record Command : IEquatable<Command>;

    [Response, Step(1)]
    public sealed record Response : EntityResponseGetAllBase<Data>;

    public sealed record Data : IPresentation
    {
        public Guid Id { get; set; }

        /// <summary>
        /// Starting at an empty string keeps this non-nullable key non-null when it is never
        /// assigned, and CreatedBy and LastModifiedBy below do the same.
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

        public string? Title { get; set; }

        public string? Description { get; set; }

        public bool IsWithoutTimeSlot { get; set; }

        public TimeSpan? Duration { get; set; }

        public string? InternalComment { get; set; }

        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }
}
