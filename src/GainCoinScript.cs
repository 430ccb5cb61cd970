/*
 * Pickup that reacts when a collider named HeadCollision or StarCollider enters its trigger. It
 * spawns a star particle burst from the shared effects holder, plays a sound, shows the info text
 * and removes itself.
 */
using UnityEngine;

public class GainCoinScript : MonoBehaviour {
    public GameObject eff;
	// Use this for initialization
	void Start ()
    {
	
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "HeadCollision" || col.name =="StarCollider")
        {
			GameObject temppar = (GameObject)Instantiate (GameEffectsControler.instance.stareffparent);
            ParticleEmitter tempeff = (ParticleEmitter)Instantiate(GameEffectsControler.instance.eff1);
			temppar.transform.position = this.transform.position + new Vector3(0.5f,-1,0);
            tempeff.gameObject.transform.SetParent(temppar.transform);
            tempeff.Emit();
            if(SoundManager.obj)
            {
                SoundManager.obj.PlaySource2Clip(5, 0);
            }
            // Destroy only takes effect at the end of the frame, so the collider is disabled first
            // to stop a second trigger before then.
            gameObject.GetComponent<Collider2D>().enabled = false;
            Destroy(gameObject);
            InfoText.obj.ShowText();
        }
    }
	// Update is called once per frame
	void Update ()
    {
	
	}
}
