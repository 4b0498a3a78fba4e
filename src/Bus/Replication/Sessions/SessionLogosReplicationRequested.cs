/*
 * Message record with init-only properties holding a client id, two event ids and a Guid-to-Guid
 * session map.
 */
namespace dalrimex.Programme.Core.Bus.Replication.Sessions;

public record SessionLogosReplicationRequested
{
    public Guid ClientId
    {
        get;
        init;
    }

    public Guid ReferenceEventId
    {
        get;
        init;
    }

    public Guid EventId
    {
        get;
        init;
    }

    /// <summary>
    /// Starts as an empty dictionary rather than null when no initializer sets it.
    /// </summary>
    public Dictionary<Guid, Guid> SessionIdsReplicatedByIdsSource
    {
        get;
        init;
    } = [];
}
