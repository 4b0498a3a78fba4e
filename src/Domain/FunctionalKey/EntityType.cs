namespace dalrimex.Programme.Core.Domain.FunctionalKey;

/// <summary>
/// Entity types that may be part of a functional key.
/// </summary>
public enum EntityType
{
    /// <summary>
    /// Session.
    /// </summary>
    Session = 1,
    
    /// <summary>
    /// Faculty.
    /// </summary>
    Faculty = 2,
    
    /// <summary>
    /// Presentation.
    /// </summary>
    Presentation = 3,
    
    /// <summary>
    /// Room.
    /// </summary>
    Room = 4
}
