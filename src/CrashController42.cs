/*
 * Starts a crash sound on the root's SoundController42 when a collision scores above 0.6 from its
 * speed and angle.
 */
using System;
[Serializable()]
public class CrashController42 : UnityEngine.MonoBehaviour {
	
	public SoundController42 sound;

	//stablish an impose sounds for the crash
	public void OnCollisionEnter (UnityEngine.Collision collInfo) {
		var crash = default(float);
		if(this.enabled) {
			if(collInfo.contacts.Length > 0) {
				crash = UnityEngine.Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 1);
				// Weights by how head-on the hit is: speed 0.9 and dot 0.5 give 0.9 × 0.8 = 0.72,
				// which is enough to play.
				crash *= UnityEngine.Mathf.Clamp01(0.3f + UnityEngine.Mathf.Abs(UnityEngine.Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
				if(!(crash <= 1)) {
					crash = 1;
				};
				if(!(crash <= 0.6f)) {
					 StartCoroutine(sound.Crash(crash));
				};
			};
		};
	}
	
	public void Main () {
		sound = (SoundController42)transform.root.GetComponent(  typeof ( SoundController42 ) );
	}
}
