// Stand-in for the maker's unpublished package dalrimex.Bus (namespaces dalrimex.Bus.Saga and below):
// the saga activity base, the get-all response base, the saga instance, the saga bus context and the
// contract attributes that the library uses.
using dalrimex.Bus.Contracts;
using MassTransit;

namespace dalrimex.Bus.Saga
{
    /// <summary>
    /// A state-machine activity that does nothing of its own: Execute hands on to the next behaviour,
    /// so a derived activity lets the saga go on by calling base.Execute.
    /// </summary>
    public abstract class ActivityBase<TInstance, TData> : IStateMachineActivity<TInstance, TData>
        where TInstance : class, SagaStateMachineInstance
        where TData : class
    {
        public virtual Task Execute(BehaviorContext<TInstance, TData> context, IBehavior<TInstance, TData> next)
            => next.Execute(context);

        public virtual Task Faulted<TException>(BehaviorExceptionContext<TInstance, TData, TException> context,
            IBehavior<TInstance, TData> next) where TException : Exception
            => next.Faulted(context);

        public void Probe(ProbeContext context) => context.CreateScope(GetType().Name);

        public void Accept(StateMachineVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>
    /// The response to a get-all command: the whole list in Data, which starts empty.
    /// </summary>
    public record EntityResponseGetAllBase<T> : IDataMessage<T>
    {
        public IList<T> Data { get; set; } = new List<T>();
    }
}

namespace dalrimex.Bus.Saga.Persistence.Base
{
    public class SagaState : SagaStateMachineInstance
    {
        public Guid CorrelationId { get; set; }

        public string CurrentState { get; set; } = string.Empty;
    }
}

namespace dalrimex.Bus.Saga.Services
{
    /// <summary>
    /// Handed to every replication consumer from dependency injection; the library reads nothing of it.
    /// </summary>
    public class SagaBusContext;
}

namespace dalrimex.Bus.Saga.Annotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CommandAttribute : Attribute;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ResponseAttribute : Attribute;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StepAttribute(int order) : Attribute
    {
        public int Order { get; set; } = order;
    }
}

namespace dalrimex.Bus.Saga.Contracts
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GenerateOpenApiSchemaAttribute : Attribute;

    /// <summary>
    /// A service announces that it runs by publishing a record derived from this one.
    /// </summary>
    public record IsUpCommand;
}
