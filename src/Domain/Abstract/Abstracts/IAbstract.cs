/*
 * Declares an abstract's status values and the contract for an abstract record. The record is
 * event-scoped, numbered and titled, with optional category, type and theme ids and a required
 * depositary id.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstract.Abstracts;

/// <summary>
/// Draft has the underlying value zero, so it is the default for an unset status.
/// </summary>
public enum AbstractStatus
{
    Draft,
    Submitted,
    Accepted,
    Rejected,
    UpdateRequested,
    Deleted
}

public interface IAbstract : IExternalReference, IAuditable
{
    Guid Id { get; set; }

    Guid EventId { get; set; }

    int Number { get; set; }

    int? NewAttributedNumber { get; set; }

    AbstractStatus Status { get; set; }

    string Title { get; set; }

    Guid? CategoryId { get; set; }

    /// <summary>
    /// Kept apart from TypeId, so an abstract can hold both a requested and an assigned type.
    /// </summary>
    Guid? RequestedTypeId { get; set; }

    Guid? TypeId { get; set; }

    Guid? ThemeId { get; set; }

    Guid DepositaryId { get; set; }

    string Url { get; set; }

    DateTime? EmbargoDate { get; set; }
}
