/*
 * Places the camera behind and above a target after every frame's updates. The camera distance and
 * height offset creep toward 4.5 and 1 while Car52.tiempoVolcado is under 2, and toward 2 and 0.2
 * otherwise. Both are written back to d's fields and mirrored in the static distancia. Yaw and
 * height ease toward the target, the distance grows with speed, and the pitch of the object named
 * "Car" lifts the camera slightly.
 */
using UnityEngine;
[System.Serializable]
public class SmoothFollow52 : MonoBehaviour
{
    private Car52 car;
    private float velocidad;
    public Transform target;
    [System.NonSerialized]
    public static float distancia;
    private float deltaTarget;
    public float subStepsH;
    public float subStepsR;
    private float rvelocidad;

    public SmoothFollow52()
    {
    }

    public virtual void Awake()
    {
        car = (Car52) transform.GetComponent(typeof(Car52));
        distancia = d.distanciaCam;
        deltaTarget = d.deltaTargetCam;
        rvelocidad = 0;
    }

    public virtual void LateUpdate()
    {
        float wantedRotationAngle;
        float wantedHeight;
        float currentRotationAngle;
        float currentHeight;
        Quaternion currentRotation;
        Vector3 position;
        float tiltOffset;
        if (!(target != null))
        {
            return;
        }
        // Steps are per frame, not per second: from 2 to 4.5 at 0.1 takes 25 frames. A step can
        // overshoot the limit slightly before it stops.
        if (!(Car52.tiempoVolcado >= 2))
        {
            if (!(d.distanciaCam >= 4.50f))
            {
                d.distanciaCam += 0.10f;
                distancia = d.distanciaCam;
            }
            if (!(d.deltaTargetCam >= 1f))
            {
                d.deltaTargetCam += 0.02f;
                deltaTarget = d.deltaTargetCam;
            }
        }
        else
        {
            if (!(d.distanciaCam <= 2f))
            {
                d.distanciaCam -= 0.10f;
                distancia = d.distanciaCam;
            }
            if (!(d.deltaTargetCam <= 0.20f))
            {
                d.deltaTargetCam -= 0.01f;
                deltaTarget = d.deltaTargetCam;
            }
        }
        velocidad = Car52.miVelocidadRelativa;
        // Moves one fifth of the remaining gap toward the current speed each frame.
        rvelocidad += (velocidad - rvelocidad) / 5f;
        wantedRotationAngle = target.eulerAngles.y;
        wantedHeight = target.position.y + deltaTarget;
        currentRotationAngle = transform.eulerAngles.y;
        currentHeight = transform.position.y;
        // Mathf.Lerp and Mathf.LerpAngle clamp the factor to 1, so a high rate times deltaTime
        // snaps straight to the wanted value. LerpAngle takes the shorter way round 360.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, subStepsR * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, subStepsH * Time.deltaTime);
        currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = target.position;
        // Backs off along the yaw-only forward direction. With distancia 3 and speed 20, the
        // camera sits 5 units behind.
        transform.position = transform.position - currentRotation * Vector3.forward * (distancia + velocidad / 10f);
        tiltOffset = 0;
        tiltOffset = Mathf.Abs(GameObject.Find("Car").transform.eulerAngles.x);
        // eulerAngles.x lies in 0..90 or 270..360, so a downward pitch lands here as zero lift. A
        // 30-degree pitch adds 0.15, and the lift caps at 0.3 from 60 degrees.
        if (!(tiltOffset >= 90))
        {
            tiltOffset = tiltOffset / 200f;
            if (!(tiltOffset <= 0.30f))
            {
                tiltOffset = 0.30f;
            }
        }
        else
        {
            tiltOffset = 0;
        }
        position = transform.position;
        // Replaces the target's height left over from the snap above with the eased height.
        position.y = currentHeight + tiltOffset;
        transform.position = position;
        transform.LookAt(target);
    }

    public virtual void Main()
    {
    }
}
