/*
 * Nests the request and reply records of a get-all exchange for synced custom field values.
 */
using dalrimex.Bus.Saga;
using EntityCustomFieldValues = dalrimex.Core.Dtos.Replication.EntityCustomFieldValues;

namespace dalrimex.Programme.Core.Bus.Saga.Presentations;

public static class PresentationCustomFieldValuesGetAll
{
    /// <summary>
    /// Declares no members, so any two instances compare equal.
    /// </summary>
    public sealed record Command;

    public sealed record Response: EntityResponseGetAllBase<Data>;

    public sealed record Data: EntityCustomFieldValues.Synced;
}
