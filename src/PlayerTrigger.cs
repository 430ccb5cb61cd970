/*
 * On any collision with this object, logs the other collider, shows the reset button and turns off
 * the RBike component on BikeRef.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour
{
    public RBike probikeRef;
    public GameObject resetButton;
    public GameObject BikeRef;
    // Use this for initialization
    void Start()
    {
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("head hitted" + col.collider.name);
        resetButton.SetActive(true);
        BikeRef.GetComponent<RBike>().enabled = false;
    }

}
