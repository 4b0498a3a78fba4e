using Ardalis.Specification;

namespace dalrimex.Programme.Core.Domain.TagTypes.Specifications;

/// <summary>
/// The tag type by id spec class.
/// </summary>
public class TagTypeByIdSpec : Specification<ITagType>
{
    #region Constructors

    // TagTypeByIdSpec
    /// <summary>
    /// Constructor for a tag type by id specification.
    /// </summary>
    /// <param name="id">The id for the tag type.</param>
    public TagTypeByIdSpec(Guid id)
    {
        // Matches at most one tag type, since it filters on the key.
        _ = Query.Where(x => x.Id == id);
    }

    // TagTypeByIdSpec
    /// <summary>
    /// Constructor for a tag type by id specification.
    /// </summary>
    /// <param name="ids">The ids for the tag type.</param>
    public TagTypeByIdSpec(IEnumerable<Guid> ids)
    {
        // The id list becomes an IN filter, so duplicate ids return each row only once, and an
        // empty list returns no rows.
        _ = Query.Where(x => ids.Contains(x.Id));
    }

    #endregion
}
