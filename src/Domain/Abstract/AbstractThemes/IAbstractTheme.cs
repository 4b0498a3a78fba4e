/*
 * Contract for a named, event-scoped abstract theme with external reference and audit members.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstract.AbstractThemes;

public interface IAbstractTheme : IExternalReference, IAuditable
{
    Guid Id { get; set; }

    Guid EventId { get; set; }

    string Name { get; set; }
}
