/*
 * Lists social screen events: close, validating a referral code, and back.
 */
namespace MTGPQ.Events
{
  public enum SocialEvent
  {
    Close,
    ValidateReferralCode,
    Back
  }
}
