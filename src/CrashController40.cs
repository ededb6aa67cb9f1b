/*
 * Turns a collision into a crash sound request. Louder for faster, more head-on impacts, and only
 * impacts above 0.6 start the sound controller's Crash coroutine.
 */
using System;
using UnityEngine;

[Serializable]
public class CrashController40 : MonoBehaviour
{
	public SoundController40 sound;
	
	public void OnCollisionEnter (Collision collInfo)
	{
		float relativeVolume = 0.0f;
		
		if (enabled)
		{
			if (collInfo.contacts.Length > 0)
			{
				relativeVolume = Mathf.Clamp01(collInfo.relativeVelocity.magnitude*1.0f);
				// Example: speed 2 clamps to 1, and a glancing hit with dot 0.2 scales that to
				// 0.5, too quiet to play.
				relativeVolume *= Mathf.Clamp01(0.3f+Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
				if (relativeVolume>1.0f) relativeVolume=1;
				if (relativeVolume>0.6f) StartCoroutine(sound.Crash(relativeVolume));
			}
		}
	}
	
	public void Main ()
	{
		sound = transform.root.GetComponent<SoundController40>();
	}
}
