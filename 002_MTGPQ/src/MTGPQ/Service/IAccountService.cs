/*
 * Sets and gets the current plane, planeswalker id and series; the series goes in as an int and
 * comes out as a SeriesType.
 */
using MTGPQ.Data;

namespace MTGPQ.Service
{
  public interface IAccountService : IService
  {
    void SetCurrentPlane(string id);

    string GetCurrentPlane();

    void SetCurrentPlaneswalkerId(string id);

    string GetCurrentPlaneswalkerId();

    void SetCurrentSeries(int id);

    SeriesType GetCurrentSeries();
  }
}
