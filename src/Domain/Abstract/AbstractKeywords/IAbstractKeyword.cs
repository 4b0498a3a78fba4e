/*
 * Contract for a named, event-scoped abstract keyword with external reference and audit members.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstract.AbstractKeywords;

public interface IAbstractKeyword : IExternalReference, IAuditable
{
    Guid Id { get; set; }

    Guid EventId { get; set; }

    string Name { get; set; }
}
