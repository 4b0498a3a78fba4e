using Ardalis.Specification;

namespace dalrimex.Programme.Core.Domain.Sessions.Specifications;

/// <summary>
/// The session by id specification class.
/// </summary>
public sealed class SessionByIdSpec : Specification<ISession>
{
    #region Constructors

    // SessionByIdSpec
    /// <summary>
    /// Constructor for a session by id specification.
    /// </summary>
    /// <param name="id">The id for the session.</param>
    public SessionByIdSpec(Guid id)
    {
        // Matches at most one session, since it filters on the key.
        _ = Query.Where(x => x.Id == id);
    }

    // SessionByIdSpec
    /// <summary>
    /// Constructor for a session by id specification.
    /// </summary>
    /// <param name="ids">The ids for the session.</param>
    public SessionByIdSpec(IEnumerable<Guid> ids)
    {
        // The ids become an IN filter, so duplicate ids return each session once and an empty
        // sequence returns no sessions.
        _ = Query.Where(x => ids.Contains(x.Id));
    }

    #endregion
}
