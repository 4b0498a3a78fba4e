/*
 * Declares two empty request records and their response records for listing sessions. IdsResponse
 * is typed on Guid, and Response is typed on the Data record. Data implements ISession and is a
 * mutable record whose properties are all get/set. None of the records has any logic, so the
 * generic base decides what each response holds.
 */
using dalrimex.Bus.Saga;
using dalrimex.Programme.Core.Domain.Sessions;

namespace dalrimex.Programme.Core.Bus.Saga
{
#pragma warning disable S1118 // Utility classes should not have public constructors
    public static class SessionGetAll
    {
        public sealed record IdsCommand
        {
        }

        /// <summary>
        /// Unlike Response, this is typed on Guid rather than Data, so it carries session
        /// identifiers instead of full session records.
        /// </summary>
        public sealed record IdsResponse : EntityResponseGetAllBase<Guid>
        {
        }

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
        public sealed record Data : ISession
        {
            public Guid Id { get; set; }

            public Guid EventId { get; set; }

            /// <summary>
            /// Nullable, so a session can exist without a room.
            /// </summary>
            public Guid? RoomId { get; set; }

            /// <summary>
            /// The reference-type strings have no initializers, so they are null until assigned.
            /// </summary>
            public string ExternalReference { get; set; }

            public string Code { get; set; }

            public DateTime? StartDate { get; set; }

            public DateTime? EndDate { get; set; }

            public SessionStatus Status { get; set; }

            public DateTime? PublicationDate { get; set; }

            public string Title { get; set; }

            public int Order { get; set; }

            public bool IsPrivate { get; set; }

            public string Description { get; set; }

            public string OrganizedBy { get; set; }

            public int? ExpectedAudience { get; set; }

            public bool IsEverywhere { get; set; }

            public bool IsWholeProgramme { get; set; }

            public DatePartUsed? DatePartUsed { get; set; }

            public bool IsFullDay { get; set; }

            /// <summary>
            /// This is a nullable TimeSpan alongside the nullable StartDate and EndDate, so all
            /// three can be absent independently.
            /// </summary>
            public TimeSpan? Duration { get; set; }
        }
    }
#pragma warning restore S1118 // Utility classes should not have public constructors
}
