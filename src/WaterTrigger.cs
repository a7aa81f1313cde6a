/*
 * Plays waterWave and sets isInWater while a collider tagged "Water" is inside this trigger, and
 * stops the wave and clears the flag when it leaves; DiggerWheelContral reads this flag.
 */
using UnityEngine;

public class WaterTrigger : MonoBehaviour {

    public ParticleSystem waterWave;

    public bool isInWater = false;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider) {
        if (collider.gameObject.tag == "Water") {
            waterWave.Play();
            isInWater = true;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Water")
        {
            waterWave.Stop();
            isInWater = false;
        }
    }
}
