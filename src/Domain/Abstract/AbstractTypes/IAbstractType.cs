/*
 * Contract for a named, event-scoped abstract type with external reference and audit members.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstract.AbstractTypes;

public interface IAbstractType : IExternalReference, IAuditable
{
    Guid Id { get; set; }

    Guid EventId { get; set; }

    string Name { get; set; }
}
