using UnityEngine;

public class SmoothFollow41 : MonoBehaviour {
	Car41 car;
	
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public static float distancia;
	// El punto que es visto a partir de target
	float deltaTarget;
	// Factor de desplazamiento en altura
	public float subStepsH;
	// Factor de desplazamiento por rotacion
	public float subStepsR;
	float velocidad;
	float rvelocidad;
	
	public void Awake()
	{
		car 		= (Car41)GetComponent(typeof(Car41));
		// Awake copies from d, and LateUpdate changes d and copies again, so the two stay equal.
		distancia	= d.distanciaCam;
		deltaTarget = d.deltaTargetCam;
		rvelocidad	= 0;
	}
	
	// Late update is called once per frame
	public void LateUpdate () 
	{
		if (!target)
			return;
		
		// Below 2 the camera pulls back to 4.5 and raises its aim to 1; otherwise it closes to 2
		// and 0.2. Steps are per frame.
		if(Car41.tiempoVolcado < 2)
		{
			if(d.distanciaCam < 4.5f)
			{
				d.distanciaCam += 0.1f;
				distancia = d.distanciaCam;
			}
			
			if(d.deltaTargetCam < 1)
			{
				d.deltaTargetCam += 0.02f;
				deltaTarget = d.deltaTargetCam;
			}
		}
		else
		{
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
		
		// A tenth of this speed is added to the follow distance, so 20 puts the camera 2 units
		// farther back.
		velocidad 	= Car41.miVelocidadRelativa;
		rvelocidad += (velocidad - rvelocidad) / 5f;
		
		float wantedRotationAngle	= target.eulerAngles.y;
		float wantedHeight 			= target.position.y + deltaTarget;
		
		// Angulo actual respecto al mundo
		float currentRotationAngle = transform.eulerAngles.y;
		// Posicion actual respecto al mundo
		float currentHeight = transform.position.y;
		
		// Interpolamos de forma suave entre el angulo actual y deseado
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, subStepsR * Time.deltaTime);
		// Interpolamos de forma suave entre la altura actual y deseada
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, subStepsH * Time.deltaTime);
		
		// Convertimos el angulo en una Quaternion (interpolaciones e operaciones)
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// Movemos la camara a la posicion de target
		transform.position 	 = target.position;
		// Desplazamos a la camara hacia atrás a partir de la posicion target y la distancia con respecto a este
		transform.position	-= currentRotation * Vector3.forward * (distancia + velocidad/10);
		
		// The pitch of "Car" lifts the camera by up to 0.3, and 40 degrees adds 0.2. Tilting the
		// other way reads as 270 to 360 and adds nothing.
		float nueva = Mathf.Abs(GameObject.Find("Car").transform.eulerAngles.x);
		
		if(nueva < 90)
		{
			nueva /= 200;
		
			if(nueva > 0.3f)
				nueva = 0.3f;
		}else
			nueva = 0;
		
		// The tilt lift is added after smoothing, so it moves the camera at once.
		float y = currentHeight + nueva;
		Vector3 position = transform.position;
		position.y = y;
		transform.position = position;

		// Apuntamos hacia el objetivo
		transform.LookAt (target);
		
	}
}
