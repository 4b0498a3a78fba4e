/*
 * Declares empty message records for a get-all exchange: a command with no fields, and a response
 * over the generic base whose items are Data records derived from Synced.
 */
using dalrimex.Bus.Saga;
using dalrimex.Core.Dtos.Replication.EntityCustomFieldValues;

namespace dalrimex.Programme.Core.Bus.Saga.Sessions;

public static class SessionCustomFieldValuesGetAll
{
    public sealed record Command
    {
    }

    public sealed record Response : EntityResponseGetAllBase<Data>
    {
    }

    public sealed record Data : Synced
    {
    }
}
