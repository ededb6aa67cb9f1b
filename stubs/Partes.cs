// Stand-in for Unity's engine (UnityEngine): the engine parts that the game's scripts drive. They keep
// their state (enabled, texts, textures, sounds played, velocities) and draw or sound nothing.
using System;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object { public Texture mainTexture; }
    public class AudioClip : Object { public float length = 1f; }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material material_;
        public Material material { get { return material_ ?? (material_ = new Material()); } set { material_ = value; } }
    }
    public class MeshRenderer : Renderer { }

    public class GUIElement : Behaviour
    {
        /// <summary>True when the point lies in the element's screen rectangle (viewport position plus pixel inset).</summary>
        public bool HitTest(Vector3 punto)
        {
            Rect r = Rectangulo;
            return punto.x >= r.x && punto.x <= r.x + r.width && punto.y >= r.y && punto.y <= r.y + r.height;
        }
        public virtual Rect Rectangulo
        {
            // A GUIText here gets a zero-sized rectangle at its screen position, so its HitTest
            // succeeds only on that exact point; Unity measures the text's bounds.
            get { Vector3 p = transform.position; return new Rect(p.x * Screen.width, p.y * Screen.height, 0, 0); }
        }
    }

    public class GUITexture : GUIElement
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public Texture texture;
        public override Rect Rectangulo
        {
            get
            {
                Vector3 p = transform.position;
                return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            }
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f, pitch = 1f;
        public AudioClip clip;
        public bool loop, playOnAwake = true, isPlaying;
        /// <summary>The last clip played once, and how many were.</summary>
        public AudioClip ultimoDisparo;
        public int disparos;
        /// <summary>
        /// isPlaying stays true until Stop is called; Unity clears it when a clip that doesn't loop
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip sonido) { PlayOneShot(sonido, 1f); }
        /// <summary>
        /// The volume scale is ignored; only the clip and the count are recorded.
        /// </summary>
        public void PlayOneShot(AudioClip sonido, float escala) { ultimoDisparo = sonido; disparos++; }
    }

    public static class AudioListener { public static float volume = 1f; }

    public class Collider : Component { }

    public struct WheelFrictionCurve { public float stiffness; }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1f };
        /// <summary>The one flat ground lies at y = 0.</summary>
        public bool isGrounded { get { return transform.position.y <= radius; } }
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1f;
        public bool useGravity = true;
        public void AddForce(Vector3 fuerza) { AddForce(fuerza, ForceMode.Force); }
        public void AddForce(Vector3 fuerza, ForceMode modo)
        {
            velocity = velocity + (modo == ForceMode.Impulse ? fuerza / mass : fuerza / mass * Time.fixedDeltaTime);
        }
        public Vector3 GetPointVelocity(Vector3 punto)
        {
            return velocity + Vector3.Cross(angularVelocity, punto - (transform.position + transform.rotation * centerOfMass));
        }
    }

    public class ParticleEmitter : Component
    {
        public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
        public Vector3 worldVelocity, localVelocity;
        public bool emit;
        public int emitidas;
        public void Emit(Vector3 posicion, Vector3 velocidad, float tamano, float energia, Color color) { emitidas++; }
    }

    public struct ContactPoint { public Vector3 normal; }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public GameObject gameObject;
        public ContactPoint[] contacts = new ContactPoint[0];
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>Only the one flat ground at y = 0 is there to hit.</summary>
        public static bool Raycast(Vector3 origen, Vector3 direccion, out RaycastHit golpe, float distancia)
        {
            golpe = new RaycastHit();
            Vector3 dir = direccion.normalized;
            if (dir.y >= 0 || origen.y < 0) return false;
            float t = origen.y / -dir.y;
            if (t > distancia) return false;
            golpe.point = origen + dir * t;
            golpe.distance = t;
            golpe.transform = Motor.Suelo.transform;
            return true;
        }
        public static bool Raycast(Vector3 origen, Vector3 direccion, float distancia)
        {
            return Raycast(origen, direccion, out RaycastHit golpe, distancia);
        }
    }

    public static class QualitySettings
    {
        public static int nivel;
        /// <summary>
        /// The second argument is ignored; only the index is kept.
        /// </summary>
        public static void SetQualityLevel(int indice, bool caros) { nivel = indice; }
    }

    public static class GUI { public static void DrawTexture(Rect posicion, Texture imagen) { } }
    public static class GUIUtility { public static void RotateAroundPivot(float angulo, Vector2 pivote) { } }
}
