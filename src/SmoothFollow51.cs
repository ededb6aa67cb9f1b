/*
 * Places a chase camera behind and above the target after each frame's updates. It eases the
 * stored camera distance and height offset toward one of two pairs of limits, depending on
 * Car51.tiempoVolcado. It then lerps yaw and height toward the target's, pushes the camera further
 * back as Car51's speed rises, and aims at the target.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow51 : MonoBehaviour
{
    private Car51 car;
    private float velocidad;
    public Transform target;
    [System.NonSerialized]
    public static float distancia;
    private float deltaTarget;
    public float subStepsH;
    public float subStepsR;
    private float rvelocidad;

    public virtual void Awake()
    {
        car = ((Component) transform).GetComponent(typeof(Car51)) as Car51;
        distancia = d.distanciaCam;
        deltaTarget = d.deltaTargetCam;
         rvelocidad = 0;
    }

    public virtual void LateUpdate()
    {
        if (!target)
            return;



        // The steps are per frame, not scaled by time. Below 2, distance grows 0.1 per frame up to
        // about 4.5 and height offset 0.02 up to about 1.0. Otherwise they shrink toward about 2
        // and 0.2.
        if (Car51.tiempoVolcado < 2)
        {
            if (d.distanciaCam < 4.5f)
            {
                d.distanciaCam += 0.1f;
                distancia = d.distanciaCam;
            }
            if (d.deltaTargetCam < 1.0f)
            {
                d.deltaTargetCam += 0.02f;
                deltaTarget = d.deltaTargetCam;
            }
        }
        else
        {

            if (d.distanciaCam > 2f)
            {
                d.distanciaCam -= 0.1f;
                distancia = d.distanciaCam;
            }
            if (d.deltaTargetCam > 0.2f)
            {
                d.deltaTargetCam -= 0.01f;
                deltaTarget = d.deltaTargetCam;
            }
        }

        velocidad = Car51.miVelocidadRelativa;

        rvelocidad = rvelocidad + (velocidad - rvelocidad) / 5.0f;

        // Obtenemos la rotacion actual y la posicion actual
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + deltaTarget;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // la interpolacion del mapa y su altura por frame local

        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, subStepsR * Time.deltaTime);
        // When subStepsH * Time.deltaTime reaches 1 or more the lerp clamps, so the height snaps
        // straight to wantedHeight.
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, subStepsH * Time.deltaTime);

        // Obtenemos la rotacion y asignamos la rotacion interpolada

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;
        // The camera sits back along the lerped yaw; for example, distancia 4.5 and velocidad 20
        // put it 6.5 units behind the target.
        transform.position = transform.position - currentRotation * Vector3.forward * (distancia + (velocidad / 10.0f));

        // codigo para ralentizar el giro cuando vamos cara arriba
        float rotac = 0;
        rotac = Mathf.Abs(GameObject.Find("Car").transform.eulerAngles.x);
        // eulerAngles.x runs from 0 to 360, so 40 degrees adds 0.2 height, 60 or more adds the 0.3
        // cap, and 90 upward adds nothing.
        if (rotac < 90)
        {
            rotac = rotac / 200;
            if (rotac > 0.3000f)
            {
                rotac = 0.3000f;
            }
        }
        else
        {
            rotac = 0;
        }
        transform.position = new Vector3(transform.position.x, currentHeight + rotac, transform.position.z);
        transform.LookAt(target);
    }

    public virtual void Main()
    {
    }
}
