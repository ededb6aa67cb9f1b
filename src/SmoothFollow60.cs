/*
 * Moves this camera each frame to a point behind the target, easing its yaw and height toward the
 * target's. The distance behind grows with Car60.miVelocidadRelativa. It reads and writes the
 * shared values d.distanciaCam and d.deltaTargetCam, and mirrors them into distancia and
 * deltaTarget. It lengthens them while Car60.tiempoVolcado is under 2 and shortens them otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow60 : MonoBehaviour
{
    public float subStepsH;

    public float subStepsR;

    public Transform target;

    [NonSerialized]
    public static float distancia;

    private Car60 car;

    private float deltaTarget;

    private float rvelocidad;

    private float velocidad;

    public SmoothFollow60 ()
    {
    }
    public virtual void Awake()
    {
        car = (Car60) transform.GetComponent(typeof(Car60));
        distancia = d.distanciaCam;
        deltaTarget = d.deltaTargetCam;
        rvelocidad = 0;
    }

    public virtual void LateUpdate()
    {
        if (!target)
        {
            return;
        }
        // Each frame moves one step: +0.1 up to 4.5 and +0.02 up to 1, or −0.1 down to 2 and −0.01
        // down to 0.2. A step may overshoot by one increment, e.g. 4.45 becomes 4.55.
        if (!(Car60.tiempoVolcado >= 2))
        {
            if (!(d.distanciaCam >= 4.5f))
            {
                d.distanciaCam += 0.1f;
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
                d.distanciaCam -= 0.1f;
                distancia = d.distanciaCam;
            }
            if (!(d.deltaTargetCam <= 0.2f))
            {
                d.deltaTargetCam -= 0.01f;
                deltaTarget = d.deltaTargetCam;
            }
        }
        velocidad = Car60.miVelocidadRelativa;
        rvelocidad += (velocidad - rvelocidad) / 5f;
        float y = target.eulerAngles.y;
        float y2 = target.position.y + deltaTarget;
        float y3 = transform.eulerAngles.y;
        float y4 = transform.position.y;
        // The lerp factor is a per-second rate, so larger subStepsR or subStepsH track faster.
        // Once the factor reaches 1, the camera snaps to the target.
        y3 = Mathf.LerpAngle(y3, y, subStepsR * Time.deltaTime);
        y4 = Mathf.Lerp(y4, y2, subStepsH * Time.deltaTime);
        Quaternion q = Quaternion.Euler(0f, y3, 0f);
        transform.position = target.position;
        // The camera sits this far behind along the eased yaw, e.g. distancia 3 and velocidad 20
        // give 5 units.
        transform.position -= q * Vector3.forward * (distancia + velocidad / 10f);
       float num;
        // Pitch under 90 adds pitch/200 to the height, capped at 0.3, so 40° gives 0.2.
        // eulerAngles is 0..360, so a small downward pitch reads near 360 and adds 0.
        num = Mathf.Abs(GameObject.Find("Car").transform.eulerAngles.x);
        if (!(num >= 90))
        {
            num /= 200f;
            if (!(num <= 0.3f))
            {
                num = 0.3f;
            }
        }
        else
        {
            num = 0f;
        }
        float num2 = y4 + num;
        Vector3 vector = transform.position;
        float num3;
        vector.y = ( num3 = num2);
       Vector3 vector2;
        transform.position = ( vector2 = vector);
        transform.LookAt(target);
    }

    public virtual void Main()
    {
    }
}
