/*
 * Contract for an event-scoped depositary, identified by first name, last name and email.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstract.Depositaries;

public interface IDepositary : IExternalReference, IAuditable
{
    Guid Id { get; set; }

    Guid EventId { get; set; }

    string Firstname { get; set; }

    string Lastname { get; set; }

    string Email { get; set; }
}
