// Stand-in for the maker's unpublished package dalrimex.Bus (namespaces dalrimex.Bus.Contracts,
// dalrimex.Bus.Commands and dalrimex.Bus.Queries).
namespace dalrimex.Bus.Contracts
{
    /// <summary>
    /// A message that carries a list of items; senders declare Data with init or set.
    /// </summary>
    public interface IDataMessage<T>
    {
        IList<T> Data { get; }
    }
}

// The library imports these two namespaces without using any of their types; a namespace of another
// assembly exists for the compiler only through a public type in it.
namespace dalrimex.Bus.Commands
{
    public static class CommandsNamespace;
}

namespace dalrimex.Bus.Queries
{
    public static class QueriesNamespace;
}
