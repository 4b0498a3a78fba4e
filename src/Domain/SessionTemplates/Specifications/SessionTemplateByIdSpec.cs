using Ardalis.Specification;

namespace dalrimex.Programme.Core.Domain.SessionTemplates.Specifications;

/// <summary>
/// The sessionTemplate by id specification class.
/// </summary>
public sealed class SessionTemplateByIdSpec : Specification<ISessionTemplate>
{
    #region Constructors

    // SessionTemplateByIdSpec
    /// <summary>
    /// Constructor for a session template by id specification.
    /// </summary>
    /// <param name="id">The id for the session template.</param>
    public SessionTemplateByIdSpec(Guid id)
    {
        // Matches at most one session template, since it filters on the key.
        _ = Query.Where(x => x.Id == id);
    }

    // SessionTemplateByIdSpec
    /// <summary>
    /// Constructor for a session template by id specification.
    /// </summary>
    /// <param name="ids">The ids for the session template.</param>
    public SessionTemplateByIdSpec(IEnumerable<Guid> ids)
    {
        // The ids become an IN filter, so repeated ids give one row each and an empty sequence
        // gives no session templates at all.
        _ = Query.Where(x => ids.Contains(x.Id));
    }

    #endregion
}
