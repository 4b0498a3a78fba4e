/*
 * Replicates room records from bus messages into an EF Core context for one concrete room type
 * TRoom, inserting or updating by Id and deleting by Id. Each method first loads matching rows,
 * then uses AutoMapper either to build a new TRoom or to copy message fields onto the tracked
 * entity, and ends with a single SaveChangesAsync call. The injected DbContext and mapper are
 * shared with subclasses, which may override any of the virtual methods.
 */
using AutoMapper;
using dalrimex.Programme.Core.Domain.Rooms;
using dalrimex.Programme.Core.Domain.Rooms.Specifications;
using Microsoft.EntityFrameworkCore;
using Ardalis.Specification.EntityFrameworkCore;
using dalrimex.Bus.Contracts;

namespace dalrimex.Programme.Core.Bus.Replication.Rooms
{
    public class RoomConsumerServiceBase<TRoom> : IRoomConsumerService where TRoom : class, IRoom
    {
        protected readonly DbContext DbContext;
        protected readonly IMapper Mapper;

        public RoomConsumerServiceBase(
            DbContext dbContext,
            IMapper mapper)
        {
            DbContext = dbContext;
            Mapper = mapper;
        }

        /// <summary>
        /// Single-row upsert: an existing entity is updated in place so change tracking records the
        /// edits, otherwise a newly mapped entity is added; the tracked entity is returned in both
        /// cases.
        /// </summary>
        public virtual async Task<IRoom> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken) where TMessage : IRoom
        {
            var entityToUpdate = await DbContext.Set<TRoom>().WithSpecification<IRoom>(new RoomByIdSpec(message.Id)).FirstOrDefaultAsync(cancellationToken);
            if (entityToUpdate == null)
            {
                entityToUpdate = Mapper.Map<TRoom>(message);
                await DbContext.AddAsync(entityToUpdate, cancellationToken);
            }
            else
            {
                Mapper.Map(message, entityToUpdate);
            }
            await DbContext.SaveChangesAsync(cancellationToken);
            return entityToUpdate;
        }

        public virtual async Task<(IEnumerable<IRoom>, IEnumerable<IRoom>)> AddOrUpdateRangeAsync<TMessage, TData>(TMessage message, CancellationToken cancellationToken)
            where TMessage : IDataMessage<TData>
            where TData : IRoom
        {
            // Loads in one query every stored row whose Id appears in the batch.
            var dbEntities = await DbContext.Set<TRoom>().Where(x => message.Data.Select(x => x.Id).Contains(x.Id)).ToListAsync(cancellationToken);
            // Items with no stored match count as new, e.g. batch Ids A, B, C with only A stored
            // gives new B and C and leaves A to update.
            var newEntities = message.Data.Where(x => !dbEntities.Exists(y => x.Id == y.Id));
            var newTEntities = Mapper.Map<IEnumerable<TRoom>>(newEntities);
            var updatedTEntities = new List<TRoom>();
            foreach (var entityToUpdate in message.Data.Except(newEntities))
            {
                // First finds a match here, since every item not in newEntities has its Id among
                // dbEntities.
                var entityToReplace = dbEntities.First(s => s.Id == entityToUpdate.Id);
                Mapper.Map(entityToUpdate, entityToReplace);
                updatedTEntities.Add(entityToReplace);
            }
            await DbContext.AddRangeAsync(newTEntities, cancellationToken);
            await DbContext.SaveChangesAsync(cancellationToken);
            // The tuple holds the added entities first, then the updated ones.
            return (newTEntities, updatedTEntities);
        }

        public virtual async Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken)
        {
            var entity = await DbContext.Set<TRoom>().WithSpecification<IRoom>(new RoomByIdSpec(id)).FirstOrDefaultAsync(cancellationToken);
            if (entity != null)
            {
                DbContext.Remove(entity);
                await DbContext.SaveChangesAsync(cancellationToken);
            }
            // Returns true whether or not a row existed, so removing an unknown Id is not an
            // error.
            return true;
        }

        public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
        {
            // An empty match still runs RemoveRange and SaveChangesAsync and returns true.
            var entities = await DbContext.Set<TRoom>().WithSpecification<IRoom>(new RoomByIdSpec(ids)).ToListAsync(cancellationToken);
            DbContext.RemoveRange(entities);
            await DbContext.SaveChangesAsync(cancellationToken);
            return true;
        }
    }
}
