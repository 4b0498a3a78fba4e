/*
 * Declares an empty request record and a response typed on Data. Each Data item pairs one Id with
 * the tag identifiers attached to it.
 */
using dalrimex.Bus.Saga;

namespace dalrimex.Programme.Core.Bus.Saga
{
#pragma warning disable S1118 // Utility classes should not have public constructors
    public static class SessionTagsGetAll
    {
        /// <summary>
        /// Command
        /// </summary>
        public sealed record Command
        {
        }

        /// <summary>
        /// Response
        /// </summary>
        public sealed record Response : EntityResponseGetAllBase<Data>
        {
        }

        /// <summary>
        /// Data
        /// </summary>
        public sealed record Data
        {
            public Guid Id { get; set; }

            /// <summary>
            /// This starts as an empty list, so callers get no tags rather than null unless a
            /// setter assigns null.
            /// </summary>
            public IEnumerable<Guid> TagIds { get; set; } = new List<Guid>();
        }
    }
#pragma warning restore S1118 // Utility classes should not have public constructors
}
