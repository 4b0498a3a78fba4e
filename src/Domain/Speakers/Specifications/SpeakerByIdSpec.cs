using Ardalis.Specification;

namespace dalrimex.Programme.Core.Domain.Speakers.Specifications;

/// <summary>
/// The speaker by id spec class.
/// </summary>
public class SpeakerByIdSpec : Specification<ISpeaker>
{
    #region Constructors

    // SpeakerByIdSpec
    /// <summary>
    /// Constructor for a speaker by id specification.
    /// </summary>
    /// <param name="id">The id for the speaker.</param>
    public SpeakerByIdSpec(Guid id)
    {
        // Matches at most one speaker, since it filters on the key.
        _ = Query.Where(x => x.Id == id);
    }

    // SpeakerByIdSpec
    /// <summary>
    /// Constructor for a speaker by id specification.
    /// </summary>
    /// <param name="ids">The ids for the speaker.</param>
    public SpeakerByIdSpec(IEnumerable<Guid> ids)
    {
        // The ids become an IN filter, so duplicate ids return a speaker once and an empty
        // sequence returns no speakers.
        _ = Query.Where(x => ids.Contains(x.Id));
    }

    #endregion
}
