using Ardalis.Specification;

namespace dalrimex.Programme.Core.Domain.Chairs.Specifications;

/// <summary>
/// The chair by id spec class.
/// </summary>
public class ChairByIdSpec : Specification<IChair>
{
    #region Constructors

    // ChairByIdSpec
    /// <summary>
    /// Constructor for a chair by id specification.
    /// </summary>
    /// <param name="id">The id for the chair.</param>
    public ChairByIdSpec(Guid id)
    {
        // Matches at most one chair, since it filters on the key.
        _ = Query.Where(x => x.Id == id);
    }

    // ChairByIdSpec
    /// <summary>
    /// Constructor for a chair by id specification.
    /// </summary>
    /// <param name="ids">The ids for the chair.</param>
    public ChairByIdSpec(IEnumerable<Guid> ids)
    {
        // The ids become an IN filter, so duplicate ids return each chair once and an empty
        // sequence returns no chairs.
        _ = Query.Where(x => ids.Contains(x.Id));
    }

    #endregion
}
