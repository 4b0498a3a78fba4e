using Ardalis.Specification;

namespace dalrimex.Programme.Core.Domain.Presentations.Specifications;

/// <summary>
/// The presentation by id specification class.
/// </summary>
public class PresentationByIdSpec : Specification<IPresentation>
{
    #region Constructors

    // PresentationByIdSpec
    /// <summary>
    /// Constructor for a presentation by id specification.
    /// </summary>
    /// <param name="id">The id for the presentation.</param>
    public PresentationByIdSpec(Guid id)
    {
        // Matches at most one presentation, since it filters on the key.
        _ = Query.Where(x => x.Id == id);
    }

    // PresentationByIdSpec
    /// <summary>
    /// Constructor for a presentation by id specification.
    /// </summary>
    /// <param name="ids">The ids for the presentation.</param>
    public PresentationByIdSpec(IEnumerable<Guid> ids)
    {
        // The ids become an IN filter, so repeated ids yield each presentation once and an empty
        // sequence returns no presentations.
        _ = Query.Where(x => ids.Contains(x.Id));
    }

    #endregion
}
