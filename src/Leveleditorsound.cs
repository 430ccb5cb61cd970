/*
 * Plays editor sounds by index into Sounds. Checksound fires a one-shot unless the source is
 * already playing and stops it after 0.5 s; Checksoundloop loops the clip until Stopsound runs.
 */
using UnityEngine;

public class Leveleditorsound : MonoBehaviour {

	public AudioClip[] Sounds;

	void Start () {
	

	}	
	void Checksound(int Number){

		GetComponent<AudioSource>().clip = Sounds[Number];
			if(!GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().PlayOneShot(Sounds[Number]);	
			}

	GetComponent<AudioSource>().loop = false;
	Invoke("Stopsound",0.5f);
	}
	void Checksoundloop(int Number){
		// A stop still pending from Checksound would halt the loop.
		CancelInvoke("Stopsound");
		GetComponent<AudioSource>().clip = Sounds[Number];
		if(!GetComponent<AudioSource>().isPlaying){
		
				GetComponent<AudioSource>().Play();	
		}
		
		GetComponent<AudioSource>().loop = true;
	
	}
	void Stopsound(){
		GetComponent<AudioSource>().Stop();
	}
}
