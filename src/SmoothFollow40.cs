/*
 * Chase camera that, each LateUpdate, eases its yaw and height toward the target, sits behind it
 * at a speed-dependent distance and looks at it. Distance and height offset widen while
 * Car40.tiempoVolcado is under 2 and tighten otherwise. They are stored both in d's fields and in
 * the static distancia.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow40 : MonoBehaviour
{
	private Car40 car;
	
	private float velocidad;
	
	public Transform target;
	[NonSerialized]
	public static float distancia;
	private float deltaTarget;
	public float subStepsH;
	public float subStepsR;
	private float rvelocidad;
	
	public void Awake(){
		car = transform.GetComponent<Car40>();

		distancia = d.distanciaCam;
		deltaTarget = d.deltaTargetCam;
		rvelocidad = 0;
	}
	
	public void LateUpdate () {
		
		if(!target)
			return;
		
		// Steps are per frame, not per second: at 0.1 per frame, distance goes from 2 to 4.5 in
		// about 25 frames.
		if (Car40.tiempoVolcado < 2) {
			if (d.distanciaCam<4.5f) {
				d.distanciaCam+=0.1f;
				distancia = d.distanciaCam;
			}
			if (d.deltaTargetCam<1) {
				d.deltaTargetCam+=0.02f;
				deltaTarget = d.deltaTargetCam;
			}
		} else {
			if (d.distanciaCam>2) {
				d.distanciaCam-=0.1f;
				distancia = d.distanciaCam;
			}
			if (d.deltaTargetCam>0.2f) {
				d.deltaTargetCam-=0.01f;
				deltaTarget = d.deltaTargetCam;
			}			
		}
			
		velocidad = Car40.miVelocidadRelativa;
		rvelocidad+=(velocidad-rvelocidad)/5;

		// calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + deltaTarget;
		
		float currentRotationAngle = transform.eulerAngles.y;  
		float currentHeight = transform.position.y;		
  								
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, subStepsR*Time.deltaTime);
   
		// damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, subStepsH * Time.deltaTime);
		
		// convert Euler angle to Q angle						
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
  	
		// set camera position to car position
		transform.position = target.position;
   
		// move back on axis z with distance
		transform.position -= currentRotation * Vector3.forward * (distancia+(velocidad/10));
   		
		float angleCamara = 0;
		angleCamara = Mathf.Abs(GameObject.Find("Car").transform.eulerAngles.x);
		// Pitch below 90 degrees lifts the camera by pitch/200, capped at 0.3 from 60 degrees up;
		// Euler values of 90 or more, including negative pitch wrapped near 360, add nothing.
		if (angleCamara<90) {
			angleCamara/=200;
			if (angleCamara>0.3f) angleCamara=0.3f;
		} else angleCamara = 0;
		
		currentHeight+= angleCamara;
		// set height
		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;

		// look at target
		transform.LookAt (target);
	}
}
