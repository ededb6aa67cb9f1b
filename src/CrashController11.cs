/*
 * Rates each collision's severity from 0 to 1 using impact speed and how head-on the hit is, and
 * starts the crash coroutine on the root's SoundController11 when the rating exceeds 0.6.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CrashController11 : MonoBehaviour
{
   public SoundController11 sound;
    public  void OnCollisionEnter(Collision collInfo)
    {
        float crash = 0.0f;
        if(this.enabled && collInfo.contacts.Length > 0)
        {
            crash = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 1.0f);
            // The factor is 0.3 plus the absolute dot product, capped at 1. At 2 m/s head-on (dot
            // 1) the rating is 1 and the sound plays; a glancing hit with dot 0.2 gives 0.5 and
            // stays silent.
            crash *= Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
            if(crash > 1)
            {
                crash = 1;
            }
            if(crash > 0.6f)
            {
                StartCoroutine(sound.Crash(crash));
            }
        }
    }

    public  void Main()
    {
        sound = (SoundController11)(transform.root as Component).GetComponent(typeof(SoundController11));
    }
}
