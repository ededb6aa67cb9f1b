/*
 * Positions a chase camera each frame behind and above the target. Yaw and height ease toward the
 * target's, and distance grows with Car11's relative speed. Values read from d are raised a step
 * per frame, which gradually widens the camera framing.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow11 : MonoBehaviour
{
    private Car11 car;
    private float velocidad;
	public Transform target;
    private float distancia;
    private float deltaTarget;
	public float subStepsH;
	public float subStepsR;
    private float rvelocidad;

    public  void Awake()
    {
        car = (Car11)(transform as Component).GetComponent(typeof(Car11));
        rvelocidad = 0;
        distancia = d.distanciaCam;
        deltaTarget = d.deltaTargetCam;
    }

    public  void LateUpdate()
    {
        if(!target) return;
        // Raises the distance by 0.1 each frame while it is below 5, then copies it into the local
        // field.
        if(d.distanciaCam < 5.0f)
        {
            d.distanciaCam += 0.1f;
            distancia = d.distanciaCam;
        }
        if(d.deltaTargetCam < 1.0f)
        {
            d.deltaTargetCam += 0.02f;
            deltaTarget = d.deltaTargetCam;
        }
		velocidad = Car11.miVelocidadRelativa;
		rvelocidad += (velocidad - rvelocidad) / 5.0f;
		var targetAngle = target.eulerAngles.y;
		var targetHeight = target.position.y + deltaTarget;
		var currentAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		// The blend uses a per-frame fraction. For example, with subStepsR at 3 and 60 fps, about
		// 0.05 of the remaining gap closes each frame.
		currentAngle = Mathf.LerpAngle(currentAngle, targetAngle, subStepsR * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, targetHeight, subStepsH * Time.deltaTime);
        var currentRotation = Quaternion.Euler(0, currentAngle, 0);
		transform.position = target.position;
		// Steps back along the eased yaw by the base distance plus a tenth of the speed. For
		// example, distance 5 at speed 30 places the camera 8 units behind.
		transform.position -= currentRotation * Vector3.forward * (distancia + velocidad / 10.0f);
        var camAngle = Mathf.Abs(GameObject.Find("Car").transform.eulerAngles.x);
        // eulerAngles.x runs from 0 to 360, so nose-down pitch reads near 360 and gets no lift. A
        // 20° pitch adds 0.1, and the lift is capped at 0.3.
        if(camAngle < 90)
        {
            camAngle /= 200.0f;
            if(camAngle > 0.3f)
            {
                camAngle = 0.3f;
            }
        }
        else camAngle = 0;
        var fPosicionCamara = currentHeight + camAngle;
		transform.position = new Vector3(transform.position.x, fPosicionCamara, transform.position.z);
		transform.LookAt(target);
    }

    public  void Main()
    {
    }
}
