using Ardalis.Specification;

namespace dalrimex.Programme.Core.Domain.Tags.Specifications;

/// <summary>
/// The tag by id spec class.
/// </summary>
public class TagByIdSpec : Specification<ITag>
{
    #region Constructors

    // TagByIdSpec
    /// <summary>
    /// Constructor for a tag by id specification.
    /// </summary>
    /// <param name="id">The id for the tag.</param>
    public TagByIdSpec(Guid id)
    {
        // Matches at most one tag, since it filters on the key.
        _ = Query.Where(x => x.Id == id);
    }

    // TagByIdSpec
    /// <summary>
    /// Constructor for a tag by id specification.
    /// </summary>
    /// <param name="ids">The ids for the tag.</param>
    public TagByIdSpec(IEnumerable<Guid> ids)
    {
        // The ids become an IN filter, so duplicates are harmless and an empty sequence returns
        // nothing.
        _ = Query.Where(x => ids.Contains(x.Id));
    }

    #endregion
}
