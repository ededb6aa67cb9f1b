/*
 * Turns each collision into a crash strength from impact speed and angle, and starts the sound
 * controller's Crash coroutine when that strength passes 0.6.
 */
using UnityEngine;
[System.Serializable]
public class CrashController52 : MonoBehaviour
{
    public SoundController52 sound;

    public CrashController52()
    {
    }

    public virtual void OnCollisionEnter(Collision collInfo)
    {
        float intensity;
        intensity = 0;
        if (enabled && collInfo.contacts.Length > 0)
        {
            intensity = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 1f);
            // Speed is clamped to 0..1, then scaled by how head-on the hit is. At speed 2 and
            // head-on (dot 1) the strength is 1 and the sound plays; a glancing dot of 0.2 gives
            // 0.5, which stays silent.
            intensity *= Mathf.Clamp01(0.30f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
            if (!(intensity <= 1f))
            {
                intensity = 1;
            }
            if (!(intensity <= 0.60f))
            {
                StartCoroutine(sound.Crash(intensity));
            }
        }
    }

    public virtual void Main()
    {
        // Looks up the sound controller on the hierarchy's root object, so it can sit on a parent
        // rather than on this object.
        var soundController = (SoundController52) transform.root.GetComponent(typeof(SoundController52));
        sound = (SoundController52) soundController;
    }
}
