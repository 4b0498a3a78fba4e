namespace dalrimex.Programme.Core.Domain.FunctionalKey;

/// <summary>
/// Represents a functional key counter for managing sequential numbering.
/// </summary>
public interface IFunctionalKey
{
    /// <summary>
    /// Gets or sets the unique identifier of this functional key counter.
    /// </summary>
    Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the operation identifier.
    /// </summary>
    Guid OperationId { get; set; }

    /// <summary>
    /// Gets or sets the entity type this functional key is for.
    /// </summary>
    EntityType EntityType { get; set; }

    /// <summary>
    /// Gets or sets the prefix for this functional key counter.
    /// </summary>
    string Prefix { get; set; }
    
    /// <summary>
    /// Gets the current counter value.
    /// </summary>
    uint Counter { get; }
}
