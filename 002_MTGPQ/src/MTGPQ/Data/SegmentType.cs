/*
 * Lists player segments: None, a general Vip, three named VIP levels, then twelve numbered tiers.
 */
namespace MTGPQ.Data
{
  public enum SegmentType
  {
    None,
    Vip,
    VipBasic,
    VipPro,
    VipMaster,
    VipTier1,
    VipTier2,
    VipTier3,
    VipTier4,
    VipTier5,
    VipTier6,
    VipTier7,
    VipTier8,
    VipTier9,
    VipTier10,
    VipTier11,
    VipTier12
  }
}
