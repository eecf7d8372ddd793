namespace MTGPQ.Data
{
  public enum EnumType
  {
    General
  }
}
