/*
 * StartToRun activates the particle system, sets emission to 10 per second and the velocity speed
 * modifier to 1, and records the start time. Run, called every frame, clears the started flag once
 * time passes 1.
 */
using UnityEngine;

public class ParticleAni : MonoBehaviour
{

    ParticleSystem.VelocityOverLifetimeModule ps;
    ParticleSystem.EmissionModule pse;
    float starttime;
    bool isstarted;
    private LineManager lineManager;
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

        Run();
    }

    public void StartToRun(LineManager lineManager)
    {

        this.starttime = Time.time;
        this.lineManager = lineManager;
        this.gameObject.SetActive(true);


        // These module structs are handles into the particle system, so setting their properties
        // changes the live system.
        this.ps = this.GetComponent<ParticleSystem>().velocityOverLifetime;
        this.pse = this.GetComponent<ParticleSystem>().emission;
        this.pse.rateOverTime = 10f;
        this.ps.speedModifier = 1;
        isstarted = true;
    }

    void Run()
    {

        // Scaling by 0.55 means time passes 1 about 1.82 seconds after StartToRun.
        float time = (Time.time - starttime) * 0.55f;
        if (isstarted)
        {

            if (time <= 1 && time > 0)
            {

            }
            else if (time > 1)
            {
                isstarted = false;

            }

        }

    }

}
