namespace MTGPQ.Events
{
  // The layouts of the generic popup, by the name its state is given ("Layout")
  public enum GenericPopupLayout
  {
    ErrorRetryCancel
  }
}
