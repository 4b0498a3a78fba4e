/*
 * Groups the saga messages for fetching all tag types in two forms: an ids-only request and
 * response, and a full request whose response carries Data records with each tag type's settings
 * and audit fields.
 */
namespace dalrimex.Programme.Core.Bus.Saga;

using BusSaga = dalrimex.Bus.Saga;
using Domain = dalrimex.Programme.Core.Domain;

public static class TagTypeGetAll
{
    /// <summary>
    /// It has no fields, so the message type alone identifies the query.
    /// </summary>
    public sealed record IdsCommand;

    public sealed record IdsResponse : BusSaga.EntityResponseGetAllBase<Guid>;

    public sealed record Command;

    public sealed record Response : BusSaga.EntityResponseGetAllBase<Data>;

    public sealed record Data : Domain.TagTypes.ITagType
    {
        public Guid Id { get; set; }
        public Guid EventId { get; set; }
        public string Label { get; set; } = string.Empty;
        public Domain.TagTypes.ProgrammeEntity ProgrammeEntity { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// Nullable, so a missing bound stays distinct from zero.
        /// </summary>
        public int? Min { get; set; }
        public int? Max { get; set; }
        public string? ExternalReference { get; set; }
        public Domain.TagTypes.ExternalSessionDisplayMode ExternalSessionDisplayMode { get; set; }
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }
}
