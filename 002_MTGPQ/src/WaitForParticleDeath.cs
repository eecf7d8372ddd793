// Plain stand-in of a visual: waits for a particle effect to end; no particle plays here, so it ends at once.
using UnityEngine;

public class WaitForParticleDeath : CustomYieldInstruction
{
	public WaitForParticleDeath(Transform tParticle)
	{
	}

	public override bool keepWaiting
	{
		get { return false; }
	}
}
