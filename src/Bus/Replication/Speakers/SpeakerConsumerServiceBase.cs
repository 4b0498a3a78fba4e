/*
 * Replicates speaker records from bus messages into a database through Entity Framework Core, with
 * TSpeaker as the concrete entity type. Each write looks up existing rows by id. It creates
 * missing rows with AutoMapper and maps the message onto rows that are already tracked. Each
 * operation commits with a single SaveChangesAsync call.
 */
using Ardalis.Specification.EntityFrameworkCore;
using AutoMapper;
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Speakers;
using dalrimex.Programme.Core.Domain.Speakers.Specifications;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.Programme.Core.Bus.Replication.Speakers;

public class SpeakerConsumerServiceBase<TSpeaker> : ISpeakerConsumerService where TSpeaker : class, ISpeaker
{
    protected readonly DbContext DbContext;
    protected readonly IMapper Mapper;

    public SpeakerConsumerServiceBase(DbContext dbContext, IMapper mapper)
    {
        DbContext = dbContext;
        Mapper = mapper;
    }

    public virtual async Task<ISpeaker> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : ISpeaker
    {
        var entity = await DbContext.Set<TSpeaker>()
            .WithSpecification(new SpeakerByIdSpec(message.Id))
            .FirstOrDefaultAsync(cancellationToken);

        if (entity is null)
        {
            entity = Mapper.Map<TSpeaker>(message);
            await DbContext.AddAsync(entity, cancellationToken);
        }
        else
        {
            // Mapping onto the tracked instance lets change tracking record the modified
            // properties, so the save below updates the row instead of inserting one.
            Mapper.Map(message, entity);
        }

        await DbContext.SaveChangesAsync(cancellationToken);
        return entity;
    }

    public virtual async Task<(IEnumerable<ISpeaker> Added, IEnumerable<ISpeaker> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message, CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData : ISpeaker
    {
        var dbEntities = await DbContext
            .Set<TSpeaker>()
            .Where(x => message.Data.Select(y => y.Id).Contains(x.Id))
            .ToListAsync(cancellationToken);

        // Example: data with ids A and B, where only B is stored, yields A here, so A is inserted
        // and B is updated. This query is deferred and runs again each time it is enumerated.
        var entities = message.Data
            .Where(x => !dbEntities.Exists(y => x.Id == y.Id));
        var newEntities = Mapper.Map<IEnumerable<TSpeaker>>(entities);

        var entitiesToUpdate = new List<TSpeaker>();
        // Except uses the data type's own equality to drop the items picked as new, which leaves
        // those whose id is already stored.
        foreach (var entityToUpdate in message.Data.Except(entities))
        {
            var entity = dbEntities.First(s => s.Id == entityToUpdate.Id);
            Mapper.Map(entityToUpdate, entity);
            entitiesToUpdate.Add(entity);
        }

        await DbContext.AddRangeAsync(newEntities, cancellationToken);

        await DbContext.SaveChangesAsync(cancellationToken);
        return (newEntities, entitiesToUpdate);
    }

    public virtual async Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken)
    {
        var entity = await DbContext.Set<TSpeaker>()
            .WithSpecification(new SpeakerByIdSpec(id))
            .FirstOrDefaultAsync(cancellationToken);

        if (entity is not null)
        {
            DbContext.Remove(entity);
            await DbContext.SaveChangesAsync(cancellationToken);
        }

        // Returns true whether or not the id existed; the save is skipped when nothing was found.
        return true;
    }

    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
    {
        var entities = await DbContext.Set<TSpeaker>()
            .WithSpecification(new SpeakerByIdSpec(ids))
            .ToListAsync(cancellationToken);

        // An empty id list loads no rows, so nothing is removed, though the save still runs.
        DbContext.RemoveRange(entities);

        await DbContext.SaveChangesAsync(cancellationToken);

        return true;
    }
}
