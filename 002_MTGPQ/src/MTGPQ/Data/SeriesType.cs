namespace MTGPQ.Data
{
  /// <summary>
  /// Values are explicit; 6 to 9, 11 to 14, 16 to 19 and 21 to 24 have no member, so those ints
  /// cast to unnamed values.
  /// </summary>
  public enum SeriesType
  {
    Development = 0,
    Tokens = 1,
    All = 2,
    Heroic = 3,
    TransformsSOI = 4,
    Origins = 5,
    BFZ = 10, // 0x0000000A
    Gatewatch = 15, // 0x0000000F
    SOI = 20, // 0x00000014
    Training = 25, // 0x00000019
    EMN = 26, // 0x0000001A
    TransformsEMN = 27, // 0x0000001B
    KLD = 28, // 0x0000001C
    TransformKLD = 29, // 0x0000001D
    Holidays = 30, // 0x0000001E
    AER = 31, // 0x0000001F
    AKH = 32, // 0x00000020
    HOU = 33, // 0x00000021
    TransformsHOU = 34, // 0x00000022
    XLN = 35, // 0x00000023
    TransformsXLN = 36, // 0x00000024
    RIX = 37, // 0x00000025
    TransformsRIX = 38, // 0x00000026
    DOM = 39, // 0x00000027
    M19 = 40, // 0x00000028
    DuelDecks_NissaVsEldrazi = 41, // 0x00000029
    GRN = 42, // 0x0000002A
    TransformsGRN = 43, // 0x0000002B
    RNA = 44, // 0x0000002C
    TransformsRNA = 45, // 0x0000002D
    WAR = 46, // 0x0000002E
    M20 = 47, // 0x0000002F
    ELD = 48, // 0x00000030
    TransformsM20 = 49, // 0x00000031
    TransformsELD = 50, // 0x00000032
    TransformsHolidays = 51, // 0x00000033
    THB = 52, // 0x00000034
    THB_Challenge = 53, // 0x00000035
    DVK = 54, // 0x00000036
    ODY = 55, // 0x00000037
    IKO = 56, // 0x00000038
    TOR = 57, // 0x00000039
    M21 = 58, // 0x0000003A
    JUD = 59, // 0x0000003B
    /// <summary>
    /// None is 60, not 0, so a default SeriesType is Development; Unknown follows at 61.
    /// </summary>
    None = 60, // 0x0000003C
    Unknown = 61, // 0x0000003D
  }
}
