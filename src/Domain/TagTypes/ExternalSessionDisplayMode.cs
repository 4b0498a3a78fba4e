namespace dalrimex.Programme.Core.Domain.TagTypes;

/// <summary>
/// Enumerates the different display modes for external session information.
/// </summary>
public enum ExternalSessionDisplayMode
{
    /// <summary>
    /// The external session field is hidden.
    /// </summary>
    Hidden = 0,

    /// <summary>
    /// The external session field is displayed only.
    /// </summary>
    DisplayOnly = 1,

    /// <summary>
    /// The external session field can be edited.
    /// </summary>
    Editable = 2
}
