/*
 * Lists card visual aid modes Auto, StepByStep and Off; zero means Auto.
 */
namespace MTGPQ.Service
{
  public enum CardVisualAidType
  {
    Auto,
    StepByStep,
    Off
  }
}
