/*
 * Lists guild roles in lowercase, with leader at zero and member at one.
 */
namespace MTGPQ.Guilds
{
  public enum GuildRole
  {
    leader,
    member
  }
}
