/*
 * Starts the result screen's fireworks: EffectStart plays every particle system it was given.
 */
using UnityEngine;

public class FireworksEffectsManager : MonoBehaviour {

	public ParticleSystem[] Fireworks;

	public void EffectStart () {
		for (int i = 0; i < Fireworks.Length; i++) {
			Fireworks [i].Play ();
		}
	}
}
