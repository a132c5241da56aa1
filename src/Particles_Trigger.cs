/*
 * Keeps a particle system above the player each frame, starts or stops it by game hour, and fades
 * particles that sit inside its trigger volume.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class Particles_Trigger : MonoBehaviour {
	
	public ParticleSystem ps;
	public float up_ps_y;
	public bool day_time_active;
	public bool night_time_active;
	
	private GameObject playerObj;
	
	public List<ParticleSystem.Particle> inside = new List<ParticleSystem.Particle>();
	
	
	/// <summary>
	/// Stopped on enable; Update starts it only when an enabled hour window matches.
	/// </summary>
	void OnEnable() {
        ps = gameObject.GetComponent<ParticleSystem>();
		ps.Stop();
    }

	void OnParticleTrigger() {

         // Fills the reused list with the particles inside the trigger; edits reach the system
         // only through SetTriggerParticles after the loop.
         int numInside = ps.GetTriggerParticles(ParticleSystemTriggerEventType.Inside, inside);

         for (int i = 0; i < numInside; i++) {
            ParticleSystem.Particle p = inside[i];
            Color col = p.startColor;
            if (col.a > 0) {
            	// Alpha drops by 5 per second, so a fully opaque particle clears after about 0.2 s
            	// of trigger time.
            	col.a -= 5 * Time.deltaTime;
            }
            p.startColor = col;
            inside[i] = p;
         }
         ps.SetTriggerParticles(ParticleSystemTriggerEventType.Inside, inside);
     }
	 
	void Start() {
		playerObj = GameObject.Find("FPS Player");
	}

	void Update() {
		
		
		if (day_time_active) {
			// The day window is hours 7 to 17; the night check below covers the rest, hours 18 to
			// 6.
			if (EnviroSky.instance.GameTime.Hours > 6 && EnviroSky.instance.GameTime.Hours < 18) {
				if (!ps.isPlaying) {
					ps.Play();
				}
			}
			else {
				ps.Stop();
			}
		}
		
		if (night_time_active) {
			if (EnviroSky.instance.GameTime.Hours >= 18 || EnviroSky.instance.GameTime.Hours <= 6) {
				if (!ps.isPlaying) {
					ps.Play();
				}
			}
			else {
				ps.Stop();
			}
		}
		
		if (playerObj) {
			gameObject.transform.position = playerObj.transform.position;
		
			// Lifts the copied player position by up_ps_y.
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + up_ps_y, gameObject.transform.position.z);
		}
		
		
		
	}
}
