/*
 * Contract for objects that draw their own scene GUI.
 */
namespace Lorrorio.Core
{
    public interface ICoreSceneDrawable
    {
		void OnSceneGUI ();
    }
}
