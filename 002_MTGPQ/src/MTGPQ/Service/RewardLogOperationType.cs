/*
 * Lists the reward log operations Add, Delete and Unlock, counting from zero.
 */
namespace MTGPQ.Service
{
  public enum RewardLogOperationType
  {
    Add,
    Delete,
    Unlock
  }
}
