/*
 * Declares the bus message contracts for reading tags in bulk: an ids-only command and response,
 * and a full command and response whose items are Data records.
 */
using dalrimex.Bus.Saga;
using dalrimex.Programme.Core.Domain.Tags;

namespace dalrimex.Programme.Core.Bus.Saga;

public static class TagGetAll
{
    public sealed record IdsCommand;
    /// <summary>
    /// Unlike the speaker ids response, each item here is a bare tag Guid.
    /// </summary>
    public sealed record IdsResponse : EntityResponseGetAllBase<Guid>;
    public sealed record Command;
    public sealed record Response : EntityResponseGetAllBase<Data>;
    public sealed record Data : ITag
    {
        public Guid Id { get; set; }
        public Guid EventId { get; set; }
        public Guid TagTypeId { get; set; }
        public string? ExternalReference { get; set; }
        /// <summary>
        /// Defaults to an empty string, so a new item starts with a non-null label.
        /// </summary>
        public string Label { get; set; } = string.Empty;
        public int Order { get; set; }
        public string? BackgroundColor { get; set; }
        public string? FontColor { get; set; }
        public string? BorderColor { get; set; }
    }
}
