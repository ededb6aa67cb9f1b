/*
 * Moves a chase camera behind target each LateUpdate, easing its yaw and height toward the
 * target's and pulling back further as Car42's speed rises. The follow distance and height offset
 * are stored on d and drift toward one of two limits depending on Car42.tiempoVolcado.
 */
using System;
[Serializable()]
public class SmoothFollow42 : UnityEngine.MonoBehaviour {
	
	private Car42 car;
	private float velocidad;
	public UnityEngine.Transform target;
	[NonSerialized()]
	public static float distancia;
	private float deltaTarget;
	public float subStepsH;
	public float subStepsR;
	private float rvelocidad;
	
	public void Awake () {
		car = (Car42)transform.GetComponent(  typeof ( Car42 ) );
		distancia = (float)d.distanciaCam;
		deltaTarget = (float)d.deltaTargetCam;
		rvelocidad = 0;
	}
	
	//everytimes a image is processed
	public void LateUpdate () {
		var rotationEuler = default(float);
		if(!target) {
			return;
		};
		// While tiempoVolcado is under 2, distance grows 0.1 per frame up to 4.5 and offset 0.02
		// up to 1; otherwise they shrink toward 2 and 0.2.
		if(!(Car42.tiempoVolcado >= 2)) {
			if(!(d.distanciaCam >= 4.5f)) {
				d.distanciaCam +=  0.1f;
				distancia = (float)d.distanciaCam;
			};
			if(!(d.deltaTargetCam >= 1)) {
				d.deltaTargetCam +=  0.02f;
				deltaTarget = (float)d.deltaTargetCam;
			};
		} else {
			if(!(d.distanciaCam <= 2)) {
				d.distanciaCam -= 0.1f;
				distancia = (float)d.distanciaCam;
			};
			if(!(d.deltaTargetCam <= 0.2f)) {
				d.deltaTargetCam -= 0.01f;
				deltaTarget = (float)d.deltaTargetCam;
			};
		};
		velocidad = Car42.miVelocidadRelativa;
		rvelocidad += (velocidad - rvelocidad) / 5.0f;
		var wantedRotationAngle = (float)target.eulerAngles.y;
		var wantedHeight = (float)(target.position.y + deltaTarget);
		var currentRotationAngle = (float)transform.eulerAngles.y;
		var currentHeight = (float)transform.position.y;
		// Each frame closes subStepsR or subStepsH times deltaTime of the gap, so larger values
		// catch up faster.
		currentRotationAngle = (float)UnityEngine.Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, subStepsR * UnityEngine.Time.deltaTime);
		currentHeight = (float)UnityEngine.Mathf.Lerp(currentHeight, wantedHeight, subStepsH * UnityEngine.Time.deltaTime);
		var currentRotation = UnityEngine.Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		// Sits behind the target along the eased yaw; a speed of 20 adds 2 units to the distance.
		transform.position -= currentRotation * UnityEngine.Vector3.forward * (distancia + velocidad/10);
		// Adds height from the pitch of the object named Car: 40 gives 0.2, 60 or more caps at
		// 0.3, and 90 or above adds nothing.
		rotationEuler = (float)UnityEngine.Mathf.Abs(UnityEngine.GameObject.Find("Car").transform.eulerAngles.x);
		if(!(rotationEuler >= 90)) {
			rotationEuler /= 200;
			if(!(rotationEuler <= 0.3f)) {
				rotationEuler = 0.3f;
			};
		} else {
			rotationEuler = 0;
		};
		var newHeight1 = (float)(currentHeight + rotationEuler);
		UnityEngine.Vector3 newPosition = transform.position;
		newPosition.y = newHeight1;
		transform.position = newPosition;
		transform.LookAt(target);
	}
	
	public void Main () {
	}
}
