/*
 * Replicates chair records from bus messages into an Entity Framework store for a chosen chair
 * entity type TChair. Upserts look stored rows up by ID, then either map the message onto the
 * tracked row or map it into a new entity that is added. Removals delete whatever rows match the
 * given IDs. Changes are saved within the same call, and the methods are virtual so derived
 * consumers can replace them.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Chairs;
using dalrimex.Programme.Core.Domain.Chairs.Specifications;
using Microsoft.EntityFrameworkCore;
using Ardalis.Specification.EntityFrameworkCore;
using AutoMapper;

namespace dalrimex.Programme.Core.Bus.Replication.Chairs;

/// <summary>
/// Base class for Chair consumer services.
/// </summary>
public class ChairConsumerServiceBase<TChair> :
    IChairConsumerService where TChair : class, IChair
{
    protected readonly DbContext DbContext;
    protected readonly IMapper Mapper;

    public ChairConsumerServiceBase(
        DbContext dbContext, IMapper mapper)
    {
        DbContext = dbContext;
        Mapper = mapper;
    }

    public virtual async Task<IChair> AddOrUpdateAsync<TMessage>(
            TMessage message, CancellationToken cancellationToken)
        where TMessage : IChair
    {
        // A missing row yields a new mapped TChair that is added. A found row is tracked, so
        // mapping the message onto it in place is enough for SaveChangesAsync to write the update.
        IChair? entity = await DbContext.Set<TChair>()
            .WithSpecification(new ChairByIdSpec(message.Id))
            .FirstOrDefaultAsync(cancellationToken);

        if (entity == null)
        {
            entity = Mapper.Map<TChair>(message);
            await DbContext.AddAsync(entity, cancellationToken);
        }
        else
        {
            Mapper.Map(message, entity);
        }

        await DbContext.SaveChangesAsync(cancellationToken);

        return entity;
    }

    public virtual async Task<(IEnumerable<IChair> Added,
        IEnumerable<IChair> Updated)> AddOrUpdateRangeAsync<
            TMessage, TData>(
                TMessage message,
                CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData : IChair
    {
        // all currently stored chairs with ID equal to one of
        // the data messages

        List<TChair> dbEntities = await DbContext.Set<TChair>()
            .Where(x => message.Data.Select(x => x.Id).Contains(x.Id))
            .ToListAsync(cancellationToken);

        // new chairs in the database, i.e. those chairs messages
        // with an ID not yet stored in the database
        
        IEnumerable<TData> newEntitiesData = 
            message.Data.Where(x => !dbEntities.Exists(y => x.Id == y.Id));

        // Example: message IDs A, B, C with A and C stored gives B here, and A and C are updated
        // below. newEntitiesData is lazy but depends only on the fixed dbEntities list, so
        // re-evaluating it gives the same split.
        IEnumerable<TChair> newEntities = Mapper.Map<IEnumerable<TChair>>(
            newEntitiesData);

        // chairs that will be updated, i.e. those chair messages with
        // IDs already stored in the database

        List<TChair> updatedEntities = new();
        foreach (TData entityToUpdate in 
            message.Data.Except(newEntitiesData))
        {
            // First cannot fail here, because every remaining item had a matching stored row when
            // the split was made.
            TChair currentEntity = dbEntities.First(
                s => s.Id == entityToUpdate.Id);
            Mapper.Map(entityToUpdate, currentEntity);

            updatedEntities.Add(currentEntity);
        }

        // Updated entities need no Add call because they are already tracked from the query above.
        await DbContext.AddRangeAsync(newEntities, cancellationToken);

        await DbContext.SaveChangesAsync(cancellationToken);

        return (newEntities, updatedEntities);
    }

    public virtual async Task<bool> RemoveAsync(Guid id,
        CancellationToken cancellationToken)
    {
        IChair? entity = await DbContext.Set<TChair>()
            .WithSpecification(new ChairByIdSpec(id))
            .FirstOrDefaultAsync(cancellationToken);

        if (entity != null)
        {
            DbContext.Remove(entity);
            await DbContext.SaveChangesAsync(cancellationToken);
        }

        // Returns true even when no row had this ID, so a repeated removal is a no-op.
        return true;
    }

    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids,
        CancellationToken cancellationToken)
    {
        List<IChair> dbEntities = await DbContext.Set<TChair>()
            .WithSpecification(new ChairByIdSpec(ids))
            .ToListAsync(cancellationToken);
        // IDs with no stored row are skipped, and an empty match saves with nothing removed.
        DbContext.RemoveRange(dbEntities);

        await DbContext.SaveChangesAsync(cancellationToken);

        return true;
    }
}
