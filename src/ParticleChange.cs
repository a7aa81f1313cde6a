/*
 * Shrinks the attached ParticleSystem's start size from 1 toward 0 over needTime seconds, then
 * deactivates the object and resets the timer so the next activation starts again.
 */
using UnityEngine;

public class ParticleChange : MonoBehaviour {

    private float size;

    public float duringTime;

    public float needTime = 4;

	// Use this for initialization
	void Start () {
        size = GetComponent<ParticleSystem>().startSize;
	}
	
	// Update is called once per frame
	void Update () {
        duringTime += Time.deltaTime;
        if (duringTime <= needTime)
        {
            // With needTime 4 and 1 second elapsed, the start size is 1 - 0.25 = 0.75.
            GetComponent<ParticleSystem>().startSize = 1 - (duringTime / needTime);
        }
        else {
            duringTime = 0;
            gameObject.SetActive(false);
        }
	}
}
