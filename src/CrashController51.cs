using UnityEngine;


[System.Serializable]
public class CrashController51 : MonoBehaviour
{
    public SoundController51 sound;

    public virtual void OnCollisionEnter(Collision collInfo)
    {
        float volume = 0;

        if (((Behaviour) this).enabled && collInfo.contacts.Length > 0)
        {
            // la velocidad del choque sera la velocidad con la que colisione
            volume = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 1f);
            // comprobacion de que le choque ha sido de cara, no de refilon.
            volume = volume * Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
            if (volume > 1)
            {
                volume = 1;
            }
            // Sound plays only above 0.6. The speed term saturates at 1, so a hit needs an
            // absolute dot above 0.3; speed 2 with dot 0.2 gives 0.5 and stays silent.
            if (volume > 0.6000f)
            {
                StartCoroutine(sound.Crash(volume));
            }
        }
    }

    public virtual void Main()
    {
        sound = ((Component) transform.root).GetComponent(typeof(SoundController51)) as SoundController51;
    }
}
