using Ardalis.Specification;

namespace dalrimex.Programme.Core.Domain.Rooms.Specifications;

/// <summary>
/// The room by id spec class.
/// </summary>
public class RoomByIdSpec : Specification<IRoom>
{
    #region Constructors

    // RoomByIdSpec
    /// <summary>
    /// Constructor for a room by id specification.
    /// </summary>
    /// <param name="id">The id for the room.</param>
    public RoomByIdSpec(Guid id)
    {
        // Matches at most one room, since it filters on the key.
        _ = Query.Where(x => x.Id == id);
    }

    // RoomByIdSpec
    /// <summary>
    /// Constructor for a room by id specification.
    /// </summary>
    /// <param name="ids">The ids for the room.</param>
    public RoomByIdSpec(IEnumerable<Guid> ids)
    {
        // The ids become an IN filter, so duplicates are harmless and an empty sequence returns no
        // rooms.
        _ = Query.Where(x => ids.Contains(x.Id));
    }

    #endregion
}
