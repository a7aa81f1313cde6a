/*
 * Animates the digger's tracks by scrolling the main texture on the left and right materials. Each
 * frame it also switches the water and sand particle effects. The scroll amount builds up in
 * offsettotal at a rate proportional to car speed, and its direction follows the sign of the
 * front-left wheel's rpm. Steering input decides which track shows the offset. The last
 * WaterTrigger in particles decides whether the sand effects are shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiggerWheelContral : MonoBehaviour
{
    public Material leftLvdais;

    public Material rightLvdais;

    public float offsettotal;

    public float carSpeed;

    public float offsetSpeed = 0.1f;

    public float weight = 0.01f;

    public List<WaterTrigger> particles;

    public List<ParticleSystem> sandparticles;

    public RCCCarControllerV2 rcccar;

    public float axis;

    // Use this for initialization
    void Start()
    {

    }

    public void stopParticles() {
        for (int i = 0; i < particles.Count; i++) {
            particles[i].waterWave.Stop();
        }

        // Reads only the last trigger, so particles must hold at least one entry.
        if (!particles[particles.Count - 1].isInWater)
        {
            for (int j = 0; j < sandparticles.Count; j ++) {
                sandparticles[j].gameObject.SetActive(true);
            }
        }
    }

    public void startParticles() {
        for (int i = 0; i < particles.Count; i++) {
            // Plays only waves whose trigger is in water and not already playing, so calling this
            // every frame does not restart them.
            if (particles[i].isInWater && !particles[i].waterWave.isPlaying)
            {
                particles[i].waterWave.Play();
            }
        }

        if (particles[particles.Count - 1].isInWater)
        {
            for (int j = 0; j < sandparticles.Count; j++)
            {
                sandparticles[j].gameObject.SetActive(false);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        carSpeed = rcccar.speed;
        // At zero or negative speed nothing runs, so the tracks and particles keep their last
        // state.
        if (carSpeed > 0)
        {
            // With speed 20 and weight 0.01, offsettotal moves by 0.2 per frame.
            offsetSpeed = carSpeed * weight;
            // An rpm between -0.01 and 0.01 counts as stopped wheels, which stops the water waves.
            if (rcccar.FrontLeftWheelCollider.rpm > 0.01f)
            {
                offsettotal -= offsetSpeed;
                startParticles();
            }
            else if (rcccar.FrontLeftWheelCollider.rpm < -0.01f)
            {
                offsettotal += offsetSpeed;
                startParticles();
            }
            else {
                stopParticles();
            }

            axis = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
            if (axis == 0)
            {
                leftLvdais.SetTextureOffset("_MainTex", new Vector2(0, offsettotal));
                rightLvdais.SetTextureOffset("_MainTex", new Vector2(0, offsettotal));
            }
            else if (axis < 0)
            {
                // When steering left, the right track always scrolls, but the left track is
                // updated only past -0.95 and then with the negated offset, so it runs the
                // opposite way.
                rightLvdais.SetTextureOffset("_MainTex", new Vector2(0, offsettotal));
                if (axis < -0.95f)
                {
                    leftLvdais.SetTextureOffset("_MainTex", new Vector2(0, -offsettotal));
                }
            }
            else
            {
                // This is the mirror case for steering right.
                leftLvdais.SetTextureOffset("_MainTex", new Vector2(0, offsettotal));
                if (axis > 0.95f)
                {
                    rightLvdais.SetTextureOffset("_MainTex", new Vector2(0, -offsettotal));
                }
            }
        }
    }
}
