/*
 * A token tied to one session id, with its entity type, expiry time and timestamps.
 */
namespace dalrimex.Programme.Core.Domain.Tokens;

public interface IToken
{
    Guid Id { get; set; }
    
    TokenEntityType EntityType { get; set; }
    
    Guid SessionId { get; set; }
    
    DateTime ExpireAt { get; set; }
    
    DateTime CreatedAt { get; set; }
    
    DateTime UpdatedAt { get; set; }
}
