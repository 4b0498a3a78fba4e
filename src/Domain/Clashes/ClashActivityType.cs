namespace dalrimex.Programme.Core.Domain.Clashes;

/// <summary>
/// Enumerates the different activity types that can be involved in a clash.
/// </summary>
public enum ClashActivityType: int
{
    /// <summary>
    /// Chair assignment activity.
    /// </summary>
    Chair = 0,

    /// <summary>
    /// Convocation assignment activity.
    /// </summary>
    Convocation = 1,

    /// <summary>
    /// Speaker assignment activity.
    /// </summary>
    Speaker = 2
}
