/*
 * Chase camera for the car, run in LateUpdate. Depending on Car30.tiempoVolcado, it pulls its
 * distance and target height offset a step per frame toward one of two limits. It then eases its
 * yaw and height toward the target and places itself behind the target at that distance plus a
 * speed term. It lifts itself by the car's pitch and finally aims at the target. The static
 * distancia field is shared by every instance.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow30 : MonoBehaviour {
	private Car30 car;
	private float velocidad;
	public Transform target;
	[NonSerialized]
	public static float distancia;
	private float deltaTarget;
	public float subStepsH;
	public float subStepsR;
	
	
	private float rvelocidad;

	public void Awake () 
	{
		car = ((Car30) (((Component) transform).GetComponent(typeof(Car30))));
		distancia = d.distanciaCam;
		deltaTarget = d.deltaTargetCam;
		rvelocidad = 0;
	}

	public void LateUpdate () {
		if (!((bool) ((UnityEngine.Object) target)))
			return;
		// Under 2, the camera widens in steps of 0.1 up to 4.5, and its offset grows in steps of
		// 0.02 up to 1. Otherwise both shrink, to at least 2 and 0.2.
		if(Car30.tiempoVolcado < 2)
		{
			if(d.distanciaCam < 4.5)
			{
				d.distanciaCam += 0.1f;
				distancia = d.distanciaCam;
			}
			
			if(d.deltaTargetCam < 1f)
			{
				d.deltaTargetCam += 0.02f;
				deltaTarget = d.deltaTargetCam;
			}
		}
		else{
			if(d.distanciaCam > 2)
			{
				d.distanciaCam -= 0.1f;
				distancia = d.distanciaCam;
			}
			if(d.deltaTargetCam > 0.2f)
			{
				d.deltaTargetCam -= 0.01f;
				deltaTarget = d.deltaTargetCam;
			}
		}
		
		velocidad = Car30.miVelocidadRelativa;
		rvelocidad = rvelocidad + ((velocidad - rvelocidad)/ 5);
		
		var num1 = target.eulerAngles.y;
		var num2 = target.position.y + deltaTarget;
		var num3 = transform.eulerAngles.y;
		var num4 = transform.position.y;
		// Mathf.Lerp clamps its factor, so once subSteps times deltaTime reaches 1 the camera
		// snaps onto the target.
		num3 = Mathf.LerpAngle(num3, num1, subStepsR * Time.deltaTime);
		num4 = Mathf.Lerp(num4, num2, subStepsH * Time.deltaTime);
		
		var num5 = Quaternion.Euler(0.0f, num3, 0.0f);
		transform.position = target.position; 
           // For example, distancia 3 and velocidad 20 place the camera 5 units behind along the
           // eased yaw.
           transform.position =  transform.position - num5 * Vector3.forward * (distancia + velocidad / 10);
		
		
		var aux = 0.0f;
		
		aux = Mathf.Abs(GameObject.Find("Car").transform.eulerAngles.x);
		// eulerAngles.x lies in 0..360, so a tilt of 90 or more, including tilt shown as 270..360,
		// adds no lift. For example, 40 degrees adds 0.2, capped at 0.3.
		if(aux < 90)
		{
			aux = aux/200;
			if(aux > 0.3)
			{
				aux = 0.3f;
			}
		}else{
			aux = 0;
		}
		
		var num6 = num4 + aux;
		var vector3 = transform.position;
		transform.position =  new Vector3(vector3.x, num6, vector3.z);
		// Height is set after the horizontal placement because that step overwrites the whole
		// position.
		transform.LookAt( target);
	}

	public void Main () {
	}
	
}
