/*
 * On each collision while enabled, rates the impact from its speed and how head-on it is, and asks
 * the sound controller to play a crash above 0.6.
 */
using UnityEngine;

[System.Serializable]
public class CrashController31 : MonoBehaviour {

	public SoundController31 sound;

	public virtual void OnCollisionEnter(Collision collInfo){
		float DriftSpeed;
		if (enabled && collInfo.contacts.Length > 0) {			
			DriftSpeed = Mathf.Clamp01 (collInfo.relativeVelocity.magnitude * 1.0f);			
			// A glancing factor is added: speed 5 clamps to 1, and a contact with a dot product of
			// 0.2 gives 1 × 0.5 = 0.5, which is too low for a sound.
			DriftSpeed *= Mathf.Clamp01 (0.3f + Mathf.Abs (Vector3.Dot (collInfo.relativeVelocity.normalized, collInfo.contacts [0].normal)));						
			if(DriftSpeed>1.0f) DriftSpeed=1;
			if(DriftSpeed>0.6f) StartCoroutine (sound.Crash (DriftSpeed));
		}
	}

	public virtual void Main(){
		sound = (SoundController31)transform.root.GetComponent(typeof(SoundController31));
	}
}
