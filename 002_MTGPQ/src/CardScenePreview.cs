/*
 * Declares a presentation state context that adds no members of its own to
 * PresentationStateContext.
 */
using Lorrorio.Unity.PresentationManager;

public class CardScenePreview : PresentationStateContext
{

}
