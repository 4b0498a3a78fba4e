/*
 * Contract for an event-scoped author with name, contact and location strings, plus three
 * independent flags: primary, presenting and corresponding.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstract.Authors;

public interface IAuthor : IExternalReference, IAuditable
{
    Guid Id { get; set; }

    Guid EventId { get; set; }

    string Firstname { get; set; }

    string Lastname { get; set; }

    string Email { get; set; }

    string Affiliation { get; set; }

    string City { get; set; }

    string Country { get; set; }

    bool IsPrimary { get; set; }

    bool IsPresenting { get; set; }

    bool IsCorresponding { get; set; }
}
