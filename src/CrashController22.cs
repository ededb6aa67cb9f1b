/*
 * Turns collisions into crash sounds: hits with a contact point get an intensity from speed and
 * angle, and those above 0.6 start Crash on the SoundController22 found by Main.
 */
using UnityEngine;

[System.Serializable]
public class CrashController22 : MonoBehaviour
{
    public SoundController22 sound;
    public CrashController22() {
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collInfo)
    {
        var f = 0F;
        if (this.enabled && collInfo.contacts.Length > 0) {
            f = UnityEngine.Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 1f);
            // Glancing hits keep at least 0.3 of f: speed 2 clamps to 1, and a contact dot of 0.5
            // gives 0.8.
            f = f * UnityEngine.Mathf.Clamp01(0.3f + UnityEngine.Mathf.Abs(UnityEngine.Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
            if (!(f <= 1f))
                f = 1;
            if (!(f <= 0.6f))
                StartCoroutine_Auto(this.sound.Crash(f));
        }
    }
    public virtual void Main() {
        this.sound = (SoundController22)((UnityEngine.Component)((UnityEngine.Component)this.transform.root).GetComponent(typeof(SoundController22)));
    }
}
