/*
 * Holds scene effect prefabs and exposes the most recently awakened instance through a static
 * field, so pickups such as GainCoinScript can spawn them.
 */
using UnityEngine;

public class GameEffectsControler : MonoBehaviour {
    public GameObject[] EndParticleEffects;
    public GameObject[] particleSystems;
    public ParticleSystem savePointEffect;
    public GameObject savePointEffect2;
    public GameObject savePointEffect3;
	public GameObject stareffparent;
	public ParticleEmitter eff1 ;
    public static GameEffectsControler instance;
	// Use this for initialization
	void Awake () {
        instance = this;
	}
}
