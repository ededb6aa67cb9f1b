/*
 * Places this object behind the target along the target's smoothed yaw and at a smoothed height,
 * then aims it at the target. Follow distance and height offset step each frame toward one pair of
 * limits while Car31.tiempoVolcado is at least 2 and toward another otherwise, and are written
 * back into d so they carry over. Pull-back grows with speed, and extra height comes from the
 * pitch of the object named "Car".
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow31 : MonoBehaviour
{
	private Car31 car;
	private float velocidad;
	public Transform target = null;

	[System.NonSerialized]
	public static float distancia; //Distance from camera to target
	private float deltaTarget;

	public float subStepsH; //height substeps. Lower values = more bouncy
	public float subStepsR; //rotation substeps. Lower values = more bouncy

	private float rvelocidad;

	public virtual void Awake(){
		car = (Car31)GetComponent(typeof(Car31));
		distancia = d.distanciaCam;
		deltaTarget = d.deltaTargetCam;
		rvelocidad = 0;
	}

	// Update is called once per frame
	public virtual void LateUpdate () {

		if(!target)
			return;

		// Steps are per frame, not per second, and a step can overshoot a limit slightly, such as
		// 2.05 going to 1.95.
		if(Car31.tiempoVolcado >= 2){
			if(d.distanciaCam <= 2.0f){

			}
			else{
				d.distanciaCam -= 0.1f;
				distancia = d.distanciaCam;
			}

			if(d.deltaTargetCam <= 0.2f){

			}
			else{
				d.deltaTargetCam -= 0.01f;
				deltaTarget = d.deltaTargetCam;
			}
		}
		else{
			if(d.distanciaCam >= 4.5f){

			}
			else{
				d.distanciaCam += 0.1f;
				distancia = d.distanciaCam;
			}

			if(d.deltaTargetCam >= 1f){
				
			}
			else{
				d.deltaTargetCam += 0.0200f;
				deltaTarget = d.deltaTargetCam;
			}
		}

		velocidad = Car31.miVelocidadRelativa;

		rvelocidad += (velocidad - rvelocidad)/5f;

		//Calculating the euler angle portion
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + deltaTarget;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// The lerp factor is rate times frame time, so at 60 fps a subStepsR of 3 covers 5% of the
		// remaining angle each frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, subStepsR * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, subStepsH * Time.deltaTime);

		//Setting the position with the euler angle
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		// At velocidad 20 the camera sits distancia + 2 behind the target.
		transform.position -= currentRotation * Vector3.forward * (distancia + velocidad/10);
		float valor;
		// Euler angles are read as 0 to 360, so a pitch of 40 gives 0.2 of lift, anything from 90
		// up, such as 350, gives 0, and lift never exceeds 0.3.
		valor = Mathf.Abs(GameObject.Find ("Car").transform.eulerAngles.x);
		if(valor>= 90){
			valor = 0;
		}
		else{
			valor = valor / 200;
			if(valor> 0.3f){
				valor = 0.3f;
			}
		}
		float cameraWantedHeight = currentHeight + valor;

		//Setting the height to fixed
		Vector3 cameraPosition = transform.position;
		cameraPosition.y = cameraWantedHeight;
		transform.position = cameraPosition;
		
		transform.LookAt(target);
	}

	public virtual void Main(){
	}
}
