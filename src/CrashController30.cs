/*
 * Turns a physics collision into a crash sound. The volume comes from the impact speed and from
 * how head-on the hit is, and only hits above 0.6 start the crash coroutine on the sound
 * controller found by Main on the root object.
 */
using System;
using UnityEngine;

[Serializable]
public class CrashController30 : MonoBehaviour {
	public SoundController30 sound;
	
	public void OnCollisionEnter (Collision collInfo) {
		var volumen = 0.0f;
		
		if (this.enabled && collInfo.contacts.Length > 0) {
			volumen = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 1);
			// Keeps at least 30% for glancing hits. For example, speed 5 clamps to 1, and a dot of
			// 0.2 gives 0.5, which stays silent.
			volumen *= Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
			if(volumen > 1.0)
				volumen = 1;
			if(volumen > 0.6){
				StartCoroutine(sound.Crash(volumen));
			}
			
		}
	}
	
	public void Main () {
		this.sound = ((SoundController30) (((Component) transform.root).GetComponent(typeof(SoundController30))));
	}
	
}
