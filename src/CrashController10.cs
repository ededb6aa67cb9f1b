/*
 * Plays a crash sound scaled by impact strength: relative speed, weakened for glancing hits, and
 * only impacts stronger than 0.6 reach the root's sound controller.
 */
using System;
using UnityEngine;

[Serializable]
public class CrashController10 : MonoBehaviour
{
	public SoundController10 sound;

	public virtual void OnCollisionEnter(Collision collInfo)
	{
		float num = default(float);
		if (enabled && collInfo.contacts.Length > 0)
		{
			num = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 1f);
			// A glancing hit keeps at least 0.3 of the strength; |dot| of 0.7 or more keeps all of
			// it.
			num *= Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
			if (num <= 1f) { } else
			{
				num = 1;
			}
			if (num <= 0.6f)
			{
			}
			else
			{
				StartCoroutine_Auto(sound.Crash(num));
			}
		}
	}

	public virtual void Main()
	{
		sound = (SoundController10)transform.root.GetComponent(typeof(SoundController10));
	}
}
