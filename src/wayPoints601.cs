using UnityEngine;

/// <summary>
/// Moves a traffic car at constant speed around way11 to way22 in a loop. punto matches the number
/// in the name of the waypoint it is heading for.
/// </summary>
[System.Serializable]
public class wayPoints601 : MonoBehaviour 
{
	//Waypoints
	private GameObject	way11;
	private GameObject	way12;
	private GameObject	way13;
	private GameObject	way14;
	private GameObject	way15;
	private GameObject	way16;
	private GameObject	way17;
	private GameObject	way18;
	private GameObject	way19;
	private GameObject	way20;
	private GameObject	way21;
	private GameObject	way22;
	
	private int 	punto;
	private Vector3	destino;
	private float	rotationSpeed;
	private float	moveSpeed; 			// velocidad minima
	private float	actualSpeed;
	private float	frenada;			// velocidad al llegar deceleramos
	private float	distancia;
	private Vector3	estadoInicio;
	private Vector3	estadoFinal;
	private float	rrotacion;			// angulo relativo de Rotacion
	private float	nrotacion;			// angulo de Rotacion
	private float	rposVolante;		// inclinacion de la rueda;
	private float	anguloRot;			// rota + movimiento
	
	private bool	aereo;				// variable para evitar el derrape en el aire
	private bool	vuelo;
	private bool	invertido;
	
	private bool 	motor;				// comprueba si motor encendido
	
	public void Start () 
	{
		motor = false;
		way11 = GameObject.Find ("way11");
		way12 = GameObject.Find ("way12");
		way13 = GameObject.Find ("way13");
		way14 = GameObject.Find ("way14");
		way15 = GameObject.Find ("way15");
		way16 = GameObject.Find ("way16");
		way17 = GameObject.Find ("way17");
		way18 = GameObject.Find ("way18");
		way19 = GameObject.Find ("way19");
		way20 = GameObject.Find ("way20");
		way21 = GameObject.Find ("way21");
		way22 = GameObject.Find ("way22");
		
		// definimos parametros velocidad
		moveSpeed=15f;
		// The Slerp fraction is 15 / 2.5 = 6 per second, about 0.1 per frame at 60 fps, so traffic
		// turns faster than rivals.
		frenada=7.0f;
		anguloRot = 0;
		destino = way11.transform.position;	//el punto al que se dirige en el comienzo es el primero
		estadoInicio = transform.position;
		rotationSpeed = moveSpeed / 2.5f;

		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		// rueda
		rposVolante=0;
		actualSpeed=0;
		
		string nombre = transform.name;
		
		// Only objects named Trafico01 to Trafico04 get a starting waypoint; each is placed on it
		// and also targets it.
		if(nombre=="Trafico01")
		{
			transform.position=way11.transform.position;
			transform.rotation=way11.transform.rotation;
			destino = way11.transform.position;	//el punto al que se dirige en el comienzo es el primero
			estadoInicio = transform.position;
			punto = 11;
		}
		if(nombre=="Trafico02")
		{
			transform.position=way14.transform.position;
			transform.rotation=way14.transform.rotation;
			destino = way14.transform.position;	//el punto al que se dirige en el comienzo es el primero
			estadoInicio = transform.position;
			punto = 14;
		}
		if(nombre=="Trafico03")
		{
			transform.position=way17.transform.position;
			transform.rotation=way17.transform.rotation;
			destino = way17.transform.position;	//el punto al que se dirige en el comienzo es el primero
			estadoInicio = transform.position;
			punto = 17;
		}
		if(nombre=="Trafico04")
		{
			transform.position=way19.transform.position;
			transform.rotation=way19.transform.rotation;
			destino = way19.transform.position;	//el punto al que se dirige en el comienzo es el primero
			estadoInicio = transform.position;
			punto = 19;
		}
	}

	
	public void Update()
	{
		Vector3 angulos= new Vector3();
		Vector3 rotacion= new Vector3();

		// Speed is taken from moveSpeed on the first frame and again after a flip reset.
		if(!motor)
		{	
			motor=true;
			actualSpeed=moveSpeed;
		}
		
		// A flip reset sets actualSpeed to 0, so this block is skipped until motor restores the
		// speed on the next frame.
		if(actualSpeed>0)
		{
			
			actualSpeed=moveSpeed;
			
			// Rotacion
			rotationSpeed = (actualSpeed / 2.5f);
			float maxRadiansDelta = rotationSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Slerp(transform.rotation, 
			Quaternion.LookRotation(destino - transform.position), maxRadiansDelta);
			
			// Movimiento
			transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;
			
			// INCLINACION RUEDAS 
			rotacion = transform.FindChild("rueda1").transform.localEulerAngles;
			float corregir = 0;
			
			nrotacion = transform.rotation.eulerAngles.y;
			rotacion.y = Mathf.Round((nrotacion + corregir - rrotacion) *100)/100;
			
			// Steering scale is 30, e.g. a 0.5 degree yaw change gives 15 degrees, clamped to plus
			// or minus 20.
			rotacion.y = rotacion.y*30;
			
			if(rotacion.y>20)	rotacion.y=20;
			if(rotacion.y<-20)	rotacion.y=-20;
			rotacion.z = 0;
			
			transform.FindChild("rueda1").transform.localEulerAngles = rotacion;
			transform.FindChild("rueda2").transform.localEulerAngles = rotacion;
			
			// RUEDAS GIRO + Formula (2 x pi x R x Angulo)/360
			estadoFinal	= transform.position;
			distancia = Vector3.Distance(estadoInicio , estadoFinal);
			angulos = Vector3.right * (2 * distancia * 57.29578f);
			
			transform.FindChild("rueda3").transform.Rotate(angulos);
			transform.FindChild("rueda4").transform.Rotate(angulos);
			
			anguloRot=anguloRot+angulos.x;
			if(anguloRot>360) anguloRot=anguloRot-360;
			
			rotacion = new Vector3(anguloRot, rotacion.y, 0); 
			
			transform.FindChild("rueda1").transform.localEulerAngles = rotacion;
			transform.FindChild("rueda2").transform.localEulerAngles = rotacion;			
		}
		
		//reseteo si queda boca arriba
		if(invertido==false)if(transform.localEulerAngles.z>80) if(transform.localEulerAngles.z<280) 
		{
			actualSpeed=0;
			rotacion.y=0;reseteo();
			motor=false;
		}
		
		// return angulos
		rrotacion = nrotacion;
		estadoInicio = transform.position; //posicion final del coche.
		
	}
	//------------------------------------
	//--reseteo----
	public void reseteo(){
		// Elemina cualquier velocidad
		Transform transWaypoint= null;
		// Moves the car two waypoints behind its target, with 11 to 13 using way11. Its rotation
		// is set to that waypoint's and destino stays on the target. Covers punto 11 to 22.
		switch (punto) {
			case 11: transWaypoint=way11.transform; break;
			case 12: transWaypoint=way11.transform; break;
			case 13: transWaypoint=way11.transform; break;
			case 14: transWaypoint=way12.transform; break;
			case 15: transWaypoint=way13.transform; break;
			case 16: transWaypoint=way14.transform; break;
			case 17: transWaypoint=way15.transform; break;
			case 18: transWaypoint=way16.transform; break;
			case 19: transWaypoint=way17.transform; break;
			case 20: transWaypoint=way18.transform; break;
			case 21: transWaypoint=way19.transform; break;
			case 22: transWaypoint=way20.transform; break;
		}
		transform.position=transWaypoint.position;
		transform.rotation=transWaypoint.rotation;

		// Clears rigidbody motion after the teleport.
		rigidbody.velocity    = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	public void OnTriggerEnter (Collider disparador)
	{
		// CHECKPOINTS
		//=============
		string puntoActual = null;
		int punto_index;			
		puntoActual=disparador.gameObject.name;	//extraemos el elemento gameobject con el que se colisiona
		// Characters 3 and 4 of the name give the number, e.g. "way14" gives 14. Names too short,
		// or without digits there, give 0.
		if (puntoActual.Length < 5 || !int.TryParse(puntoActual.Substring(3,2), out punto_index)) punto_index = 0;
		//posiciones de los waypoints
		if(punto_index==punto)
		{
       		// Only the trigger matching punto advances the car, so waypoints touched out of order
       		// are ignored.
       		punto=punto+1;
			
			// After way22 the car is moved back onto way11 and starts the loop again.
			if (punto==23) 
			{
				transform.position=way11.transform.position;
			    transform.rotation=way11.transform.rotation;
				punto=11;	
			}	
			// Builds the next name, e.g. punto 15 gives "way15", and looks it up each time.
			puntoActual="way"+punto;
		
			destino=GameObject.Find (puntoActual).transform.position;
		}
		
		// Esta comprobacion es otra forma de hacerlo, se puede comprobar si un objeto determinado colisiona con nosotros
		if (puntoActual=="triggerInferior") reseteo();
		
	}
}
