/*
 * Holds only a public array of sprites, tutImages.
 */
using UnityEngine;

public class TutSprite : MonoBehaviour {

	public Sprite[] tutImages;
}
