/*
 * Rates each collision by relative speed and how head-on it struck, and starts the car's crash
 * sound when that rating exceeds 0.6.
 */
using UnityEngine;

public class CrashController41 : MonoBehaviour
{
	// The sound controller script attached to the car.
	public SoundController41 sound;

	void OnCollisionEnter(Collision collInfo)
	{
		float volumeFactor;

		if (enabled && collInfo.contacts.Length > 0)
		{
			volumeFactor = Mathf.Clamp01(collInfo.relativeVelocity.magnitude*1);
			// Example: at full speed, a glancing hit with a dot of 0.2 rates 0.5 and stays silent.
			volumeFactor *= Mathf.Clamp01(.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
			
			if(volumeFactor > 1) volumeFactor = 1;
			if(volumeFactor > 0.6f) StartCoroutine(sound.Crash(volumeFactor));
		}
	}

	void Main()
	{
		sound = (SoundController41)transform.root.GetComponent(typeof(SoundController41));
	}
}
