/*
 * Contract for a named, event-scoped abstract category with external reference and audit members.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstract.AbstractCategories;

public interface IAbstractCategory : IExternalReference, IAuditable
{
    Guid Id { get; set; }

    Guid EventId { get; set; }
    string Name { get; set; }
}
