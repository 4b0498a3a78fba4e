namespace dalrimex.Programme.Core.Bus.Saga.Chairs
{
	using dalrimex.Bus.Saga;
	using dalrimex.Bus.Saga.Persistence.Base;
	using dalrimex.Programme.Core.Domain.Chairs;
	using MassTransit;
	using Microsoft.EntityFrameworkCore;

	/// <summary>
	/// Deletes stored chairs whose identifiers are missing from the other system's full list.
	/// </summary>
	public class ChairGetAllIdsActivityBase<TChair> : ActivityBase<SagaState, ChairGetAll.IdsResponse>
		where TChair : class, IChair
	{
		private readonly DbContext _dbContext;

		public ChairGetAllIdsActivityBase(DbContext dbContext)
		{
			_dbContext = dbContext;
		}

		public override async Task Execute(BehaviorContext<SagaState, ChairGetAll.IdsResponse> context, IBehavior<SagaState, ChairGetAll.IdsResponse> next)
		{
			// Reads identifiers untracked, since only the difference is needed here.
			var dbIds = await _dbContext
											.Set<TChair>()
											.AsNoTracking()
											.Select(x => x.Id)
											.ToListAsync(context.CancellationToken);

			// Stored minus received; if the received list is empty, all chairs are removed.
			var entitiesToRemove = _dbContext.Set<TChair>()
																				.Where(x => dbIds
																											.Except(context.Message.Data).Contains(x.Id));

			_dbContext.RemoveRange(entitiesToRemove);
			await _dbContext.SaveChangesAsync(context.CancellationToken);
			await base.Execute(context, next);
		}
	}
}
