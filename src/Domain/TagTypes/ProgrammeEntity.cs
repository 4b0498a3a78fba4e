namespace dalrimex.Programme.Core.Domain.TagTypes;

/// <summary>
/// Enumerates the available programme entities.
/// </summary>
public enum ProgrammeEntity
{
    /// <summary>
    /// Indicating a session is referenced.
    /// </summary>
    Session = 0,
    
    /// <summary>
    /// Indicating a presentation is referenced.
    /// </summary>
    Presentation = 1,
    
    /// <summary>
    /// Indicating a chair is referenced.
    /// </summary>
    Chair = 2,
    
    /// <summary>
    /// Indicating a speaker is referenced.
    /// </summary>
    Speaker = 3,
    
    /// <summary>
    /// Indicating a room is referenced.
    /// </summary>
    Room = 4
}
