/*
 * Plays a crash sound when this object hits something hard and head-on enough. Main must run
 * before any collision, because it fetches the SoundController60 from the root object into sound.
 */
using System;
using UnityEngine;

[Serializable]
public class CrashController60 : MonoBehaviour
{
    public SoundController60 sound;

    public CrashController60 ()
    {
    }

    public virtual void Main()
    {
        sound = (SoundController60) transform.root.GetComponent(typeof(SoundController60));
    }

    public virtual void OnCollisionEnter( Collision collInfo )
    {
        float num2;
        if (enabled && collInfo.contacts.Length > 0)
        {
            num2 = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 1f);
            // Speed is clamped to 0..1, so any relative speed of 1 or more counts as 1. The factor
            // 0.3 plus |cos| of the hit angle keeps a head-on hit at 1, but a glancing hit (dot 0)
            // only reaches 0.3.
            num2 *= Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
            if (!(num2 <= 1f))
            {
                num2 = 1;
            }
            // Only strengths above 0.6 play a sound, so glancing hits never do.
            if (!(num2 <= 0.6f))
            {
                StartCoroutine_Auto(sound.Crash(num2));
            }
        }
    }
}
