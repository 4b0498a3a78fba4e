// Stand-in for the maker's unpublished package dalrimex.Core (namespace
// dalrimex.Core.Dtos.Replication.EntityCustomFieldValues): the base records of the custom-field-value
// messages. The library only derives from them and reads none of their members.
namespace dalrimex.Core.Dtos.Replication.EntityCustomFieldValues;

public record Synced;

public record Deleted;
