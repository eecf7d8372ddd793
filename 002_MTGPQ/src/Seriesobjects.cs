/*
 * Serializable holder for one value per SeriesType, read and written by an indexer that maps enum
 * values onto fields; ToggleSeriesObjects closes it over ToggleObject. Adding a series needs a
 * field, an entry in All if it should be listed, and a case in both the getter and the setter,
 * since a missing case throws NotImplementedException. The getter and setter don't accept the same
 * set of values, and one field name differs from its enum name.
 */
using UnityEngine;
using MTGPQ.Data;

[System.Serializable]
public abstract class BaseSeriesObjects<T>
{
	/// <summary>
	/// Field and enum names match except for OTG, which holds the value for SeriesType.Gatewatch.
	/// </summary>
	public T Origins;
	public T BFZ;
	public T OTG;
	public T SOI;
	public T EMN;
	public T KLD;
    public T AER;
    public T AKH;
    public T HOU;
    public T XLN;
    public T RIX;
    public T DOM;
    public T M19;
    /// <summary>
    /// The only field left out of All, so code that iterates All never sees it; the indexer still
    /// reaches it.
    /// </summary>
    public T DuelDecks_NissaVsEldrazi;
    public T GRN;
    public T Holidays;
    public T RNA;
    public T WAR;
    public T M20;
    public T ELD;
    public T THB;
    public T DVK;
    public T IKO;
    public T ODY;
    public T TOR;
    public T M21;
    public T JUD;

    /// <summary>
    /// Returns a new array on every call holding 26 of the 27 fields in its own order, with JUD
    /// placed before ODY and TOR, unlike the declarations.
    /// </summary>
    public T[] All
	{
		get
		{
			return new T[] 
			{ 
                Origins, BFZ, OTG, SOI, EMN, KLD, AER, AKH, HOU, XLN, RIX, DOM, M19, GRN, Holidays, RNA, WAR, M20, ELD, THB, DVK, IKO, M21, JUD, ODY, TOR, 
            };
		}
	}

	/// <summary>
	/// Example: this[SeriesType.Gatewatch] returns OTG, and
	/// this[SeriesType.DuelDecks_NissaVsEldrazi] returns the field that All omits.
	/// </summary>
	public T this[MTGPQ.Data.SeriesType series]
	{
		get
		{
            switch (series)
            {
                case MTGPQ.Data.SeriesType.Origins:
                    return Origins;
                case MTGPQ.Data.SeriesType.BFZ:
                    return BFZ;
                // Gatewatch reads and writes the OTG field.
                case MTGPQ.Data.SeriesType.Gatewatch:
                    return OTG;
                case MTGPQ.Data.SeriesType.SOI:
                    return SOI;
                case MTGPQ.Data.SeriesType.EMN:
                    return EMN;
                case MTGPQ.Data.SeriesType.KLD:
                    return KLD;
                case MTGPQ.Data.SeriesType.AER:
                    return AER;
                case MTGPQ.Data.SeriesType.AKH:
                    return AKH;
                case MTGPQ.Data.SeriesType.HOU:
                    return HOU;
                case MTGPQ.Data.SeriesType.XLN:
                    return XLN;
                case MTGPQ.Data.SeriesType.RIX:
                    return RIX;
                case MTGPQ.Data.SeriesType.DOM:
                    return DOM;
                case MTGPQ.Data.SeriesType.M19:
                    return M19;
                case MTGPQ.Data.SeriesType.DuelDecks_NissaVsEldrazi:
                    return DuelDecks_NissaVsEldrazi;
                case MTGPQ.Data.SeriesType.GRN:
                    return GRN;
                case MTGPQ.Data.SeriesType.Holidays:
                    return Holidays;
                case MTGPQ.Data.SeriesType.RNA:
                    return RNA;
                case MTGPQ.Data.SeriesType.WAR:
                    return WAR;
                case MTGPQ.Data.SeriesType.M20:
                    return M20;
                case MTGPQ.Data.SeriesType.ELD:
                    return ELD;
                case MTGPQ.Data.SeriesType.THB:
                // THB_Challenge shares the THB value on read. The setter has no THB_Challenge
                // case, so assigning through it throws NotImplementedException.
                case MTGPQ.Data.SeriesType.THB_Challenge:
                    return THB;
                case MTGPQ.Data.SeriesType.DVK:
                    return DVK;
                case MTGPQ.Data.SeriesType.IKO:
                    return IKO;
                case MTGPQ.Data.SeriesType.ODY:
                    return ODY;
                case MTGPQ.Data.SeriesType.TOR:
                    return TOR;
                case MTGPQ.Data.SeriesType.M21:
                    return M21;
                case MTGPQ.Data.SeriesType.JUD:
                    return JUD;
                // Any SeriesType without a case above throws rather than returning default(T).
                default:
                    throw new System.NotImplementedException();
            }
		}
		// Mirrors the getter field for field, except that THB_Challenge is missing.
		set
		{
			switch (series)
			{
                case MTGPQ.Data.SeriesType.Origins:
                    Origins = value;
                    break;
                case MTGPQ.Data.SeriesType.BFZ:
                    BFZ = value;
                    break;
                case MTGPQ.Data.SeriesType.Gatewatch:
                    OTG = value;
                    break;
                case MTGPQ.Data.SeriesType.SOI:
                    SOI = value;
                    break;
                case MTGPQ.Data.SeriesType.EMN:
                    EMN = value;
                    break;
                case MTGPQ.Data.SeriesType.KLD:
                    KLD = value;
                    break;
                case MTGPQ.Data.SeriesType.AER:
                    AER = value;
                    break;
                case MTGPQ.Data.SeriesType.AKH:
                    AKH = value;
                    break;
                case MTGPQ.Data.SeriesType.HOU:
                    HOU = value;
                    break;
                case MTGPQ.Data.SeriesType.XLN:
                    XLN = value;
                    break;
                case MTGPQ.Data.SeriesType.RIX:
                    RIX = value;
                    break;
                case MTGPQ.Data.SeriesType.DOM:
                    DOM = value;
                    break;
                case MTGPQ.Data.SeriesType.M19:
                    M19 = value;
                    break;
                case MTGPQ.Data.SeriesType.DuelDecks_NissaVsEldrazi:
                    DuelDecks_NissaVsEldrazi = value;
                    break;
                case MTGPQ.Data.SeriesType.GRN:
                    GRN = value;
                    break;
                case MTGPQ.Data.SeriesType.Holidays:
                    Holidays = value;
                    break;
                case MTGPQ.Data.SeriesType.RNA:
                    RNA = value;
                    break;
                case MTGPQ.Data.SeriesType.WAR:
                    WAR = value;
                    break;
                case MTGPQ.Data.SeriesType.M20:
                    M20 = value;
                    break;
                case MTGPQ.Data.SeriesType.ELD:
                    ELD = value;
                    break;
                case MTGPQ.Data.SeriesType.THB:
                    THB = value;
                    break;
                case MTGPQ.Data.SeriesType.DVK:
                    DVK = value;
                    break;
                case MTGPQ.Data.SeriesType.IKO:
                    IKO = value;
                    break;
                case MTGPQ.Data.SeriesType.ODY:
                    ODY = value;
                    break;
                case MTGPQ.Data.SeriesType.TOR:
                    TOR = value;
                    break;
                case MTGPQ.Data.SeriesType.M21:
                    M21 = value;
                    break;
                case MTGPQ.Data.SeriesType.JUD:
                    JUD = value;
                    break;
                // Any series not listed above, THB_Challenge included, throws instead of being
                // ignored.
                default:
                    throw new System.NotImplementedException();
			}
		}
	}
}

/// <summary>
/// Closes the generic holder over ToggleObject so it can be serialized as a concrete type.
/// </summary>
[System.Serializable]
public class ToggleSeriesObjects : BaseSeriesObjects<ToggleObject>
{}
