using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Bus.Replication.TagTypes;
using dalrimex.Programme.Core.Domain.TagTypes;
using MassTransit;

namespace dalrimex.Programme.Core.Bus.Saga.TagTypes;

/// <summary>
/// Contains the activity base to handle the response type.
/// </summary>
public class TagTypeGetAllActivityBase : ActivityBase<SagaState, TagTypeGetAll.Response>
{
    #region Fields

    private readonly ITagTypeConsumerService _consumerService;

    #endregion

    #region Constructors

    // TagTypeGetAllActivityBase
    /// <summary>
    /// Constructor for the get all activity base for tag type.
    /// </summary>
    /// <param name="consumerService">The tag type specific consumer service.</param>
    public TagTypeGetAllActivityBase(ITagTypeConsumerService consumerService)
    {
        _consumerService = consumerService;
    }

    #endregion

    // Execute
    public override async Task<(IEnumerable<ITagType>,IEnumerable<ITagType>)> Execute(BehaviorContext<SagaState, TagTypeGetAll.Response> context, IBehavior<SagaState, TagTypeGetAll.Response> next)
    {
        // The reply's tag types are stored before the saga moves on, so later activities already
        // see the inserted or updated rows.
        var (entitiesInserted, entitiesUpdated) = await _consumerService.AddOrUpdateRangeAsync<TagTypeGetAll.Response, TagTypeGetAll.Data>(context.Message, context.CancellationToken);

        // Passing control on only after the upsert means a failed save stops the chain before the
        // next activity runs.
        await base.Execute(context, next);

        // Inserted and updated entities are returned apart so callers can tell new rows from
        // changed ones.
        return (entitiesInserted, entitiesUpdated);
    }
}
