namespace MTGPQ.Events
{
  public enum GenericStateEvents
  {
    Close
  }
}
