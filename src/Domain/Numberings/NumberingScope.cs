namespace dalrimex.Programme.Core.Domain.Numberings;

/// <summary>
/// Defines the scope of numbering.
/// </summary>
public enum NumberingScope
{
    /// <summary>
    /// Numbering applied to sessions.
    /// </summary>
    Session = 0,

    /// <summary>
    /// Numbering applied to presentations.
    /// </summary>
    Presentation = 1
}
