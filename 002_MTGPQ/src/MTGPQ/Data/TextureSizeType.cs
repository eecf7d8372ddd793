/*
 * Lists texture size kinds, with Default at zero as the enum's default value.
 */
namespace MTGPQ.Data
{
  public enum TextureSizeType
  {
    Default,
    Saga,
    SplashScreen,
    FullArt,
    FullArtDefault
  }
}
