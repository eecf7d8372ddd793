// Plain stand-in of the battle's sound effects factory: only the called members, no sound is played.
using Lorrorio.Core;

public class GameSFXFactory : SingletonBehaviour<GameSFXFactory>
{
	public void PlayDisable()
	{
	}

	public void PlayAddLoseEvergreen()
	{
	}

	public void PlaySwap()
	{
	}

	public void PlayMatch()
	{
	}

	public void PlayMatch4()
	{
	}

	public void PlayCascade()
	{
	}

	public void PlayZoomOut()
	{
	}

	public void PlayPlayerLevelUp()
	{
	}

	public void SetLevelUpScoreLoopPlaying(bool bPlaying)
	{
	}

	public void PlayPlaneswalkerAbilityReady(int iIndex)
	{
	}

	public void PlayTurn()
	{
	}

	public void PlayEndCountdown()
	{
	}
}
