/*
 * Produces a request as an IEnumerator for the caller to iterate.
 */
using System.Collections;

namespace MTGPQ.Service
{
  public interface IRequestFactory
  {
    IEnumerator GetRequest();
  }
}
