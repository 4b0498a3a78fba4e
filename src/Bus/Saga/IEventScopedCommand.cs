namespace dalrimex.Programme.Core.Bus.Saga;

/// <summary>
/// Represents a command that targets a specific event scope.
/// Provides an optional event identifier for filtering or scoping operations to a particular event.
/// </summary>
public interface IEventScopedCommand
{
    /// <summary>
    /// Gets or sets an optional event identifier that scopes the command to a specific event.
    /// When null, the command applies to all events.
    /// </summary>
    Guid? EventId { get; init; }
}
