/*
 * Replicates session messages into a database table through Entity Framework, inserting, updating
 * or deleting rows of the session type `TSession`. Each method first loads matching rows by Id.
 * AutoMapper then either builds new entities from message data or copies message values onto the
 * loaded, tracked entities. Every method ends with its own `SaveChangesAsync` call, so each call
 * commits on its own.
 */
using AutoMapper;
using Ardalis.Specification.EntityFrameworkCore;
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Sessions;
using dalrimex.Programme.Core.Domain.Sessions.Specifications;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace dalrimex.Programme.Core.Bus.Replication.Sessions;

public class SessionConsumerServiceBase<TSession>(DbContext dbContext, IMapper mapper)
    : ISessionConsumerService
    where TSession : class, ISession
{
    protected readonly DbContext DbContext = dbContext;
    protected readonly IMapper Mapper = mapper;

    public virtual async Task<ISession?> AddOrUpdateAsync<TMessage>(TMessage message,
        CancellationToken cancellationToken) where TMessage : ISession
    {
        var dbSession = await DbContext.Set<TSession>()
            .WithSpecification(new SessionByIdSpec(message.Id))
            .FirstOrDefaultAsync(cancellationToken);
        if (dbSession == null)
        {
            dbSession = Mapper.Map<TSession>(message);
            await DbContext.AddAsync(dbSession, cancellationToken);
        }
        else
        {
            // The loaded entity is tracked, so copying values onto it is enough for the following
            // save to write an update.
            Mapper.Map(message, dbSession);
        }

        await DbContext.SaveChangesAsync(cancellationToken);
        return dbSession;
    }

    public virtual async Task<(IEnumerable<ISession>, IEnumerable<ISession>)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message, CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData : ISession
    {
        // Loads in one query every stored row whose Id appears in the batch; these rows decide
        // insert versus update below.
        var dbEntities = await DbContext.Set<TSession>().Where(x => message.Data.Select(y => y.Id).Contains(x.Id))
            .ToListAsync(cancellationToken);

        // This is a deferred query, so it is evaluated again by the mapping and by `Except`, each
        // time against the same `dbEntities` list.
        var entitiesToInsert = message.Data.Where(x => !dbEntities.Exists(y => x.Id == y.Id));
        var entitiesToInsertMapped = Mapper.Map<IEnumerable<TSession>>(entitiesToInsert);

        var entitiesToUpdateMapped = new List<TSession>();

        foreach (var entityToUpdate in message.Data.Except(entitiesToInsert))
        {
            // Cannot fail to find a row: every item left after `Except` has an Id that matched a
            // loaded row.
            var dbEntity = dbEntities.First(s => s.Id == entityToUpdate.Id);
            Mapper.Map(entityToUpdate, dbEntity);
            entitiesToUpdateMapped.Add(dbEntity);
        }

        await DbContext.AddRangeAsync(entitiesToInsertMapped, cancellationToken);

        await DbContext.SaveChangesAsync(cancellationToken);

        return (entitiesToInsertMapped, entitiesToUpdateMapped);
    }

    public virtual async Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken)
    {
        var entityToRemove = await DbContext.Set<TSession>()
            .WithSpecification(new SessionByIdSpec(id))
            .FirstOrDefaultAsync(cancellationToken);

        if (entityToRemove is not null)
        {
            DbContext.Remove(entityToRemove);
            await DbContext.SaveChangesAsync(cancellationToken);
        }

        // Returns true even when no row had that Id, so a repeated delete counts as success.
        return true;
    }

    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
    {
        var entitiesToRemove = await DbContext.Set<TSession>()
            .WithSpecification(new SessionByIdSpec(ids))
            .ToListAsync(cancellationToken);

        DbContext.RemoveRange(entitiesToRemove);

        await DbContext.SaveChangesAsync(cancellationToken);

        return true;
    }
}
