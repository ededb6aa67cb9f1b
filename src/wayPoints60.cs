/*
 * Drives one computer-controlled rival around a loop of 27 waypoint triggers, steering it each
 * frame toward destino and moving it along its own forward axis at actualSpeed. Start picks a body
 * texture and finds the waypoints. It also sets the lap count and a randomised speed from d.nivel,
 * and turns the starting heading by a random amount. OnTriggerEnter advances punto and destino
 * when a waypoint trigger is hit, counts laps at vay26, and after the last lap sends the car to
 * vay27, where Update brakes it to a stop. Update also handles airborne slowdown, steering and
 * rolling of the wheels, exhaust flames and engine pitch, and calls reseteo when the car tips
 * over.
 */
using UnityEngine;

[System.Serializable]
public class wayPoints60 : MonoBehaviour 
{
	// Texturas carrocerias IA
	public Texture2D	texturaF1;
	public Texture2D	texturaF2;
	public Texture2D	texturaF3;
	public Texture2D	texturaF4;
	
	//Waypoints
	private GameObject	vay01;
	private GameObject	vay02;
	private GameObject	vay03;
	private GameObject	vay04;
	private GameObject	vay05;
	private GameObject	vay06;
	private GameObject	vay07;
	private GameObject	vay08;
	private	GameObject	vay09;
	private GameObject	vay10;
	private GameObject	vay11;
	private GameObject	vay12;
	private GameObject	vay13;
	private GameObject	vay14;
	private GameObject	vay15;
	private GameObject	vay16;
	private GameObject	vay17;
	private GameObject	vay18;
	private GameObject	vay19;
	private GameObject	vay20;
	private GameObject	vay21;
	private GameObject	vay22;
	private GameObject	vay23;
	private GameObject	vay24;
	private GameObject	vay25;
	private GameObject	vay26;
	private GameObject	vay27;			// TRIGGER DE BAJADA
	
	/// <summary>
	/// Number of the waypoint the car is heading for, 1 to 27; reseteo picks the respawn point from
	/// it and Update brakes once it equals totalPoints.
	/// </summary>
	private int 	punto;
	private Vector3	destino;
	private float	rotationSpeed;
	private float	moveSpeed; 			// velocidad minima
	private float	moveSpeedOrigen;	// velocidad minima
	private float	actualSpeed;
	/// <summary>
	/// Braking rate in speed units per second on the final run; at 7 a car doing 14.5 stops in
	/// about 2 seconds.
	/// </summary>
	private float	frenada;			// velocidad al llegar deceleramos
	private float	distancia;
	private Vector3	estadoInicio;
	private Vector3	estadoFinal;
	private int		totalPoints;		// total waypoints
	private float	rrotacion;			// angulo relativo de Rotacion
	private float	nrotacion;			// angulo de Rotacion
	private float	rposVolante;		// inclinacion de la rueda;
	private float	anguloRot;			// rota + movimiento
	/// <summary>
	/// Lowest speed the airborne slowdown may reach.
	/// </summary>
	private float	ayu;
	
	private bool	aereo;				// variable para evitar el derrape en el aire
	/// <summary>
	/// True between the vay13 and vay14 triggers; it skips the airborne check and snaps speed up to
	/// moveSpeed.
	/// </summary>
	private bool	vuelo;
	private bool	invertido;
	
	private bool 	motor;				// comprueba si motor encendido
	//turbo
	private bool	turboActivo;		// comprueba si el turbo esta activado
	/// <summary>
	/// Seconds since the last boost; flames show while it is between 1 and 2 and turboActivo holds.
	/// </summary>
	private float 	tiempoTurbo;		// contador de tiempo desde que se activa el turbo
	
	/// <summary>
	/// Seconds since the last counted lap; vay26 counts a lap only once this exceeds 30.
	/// </summary>
	private float 	triggerTime;		//Tiempo que tarda en completar una vuelta
	private int		vuelta;				// vuleta actual
	private int		totalVueltas;		// total de vueltas de la carrera
	
	public void Start () 
	{

		// Vuelta - tiempo
		//====================================
		vuelta=0;
		triggerTime=0;
	
		texturasCoche();
		
		//turbo
		turboActivo = false;
		tiempoTurbo = 9f;
		// The four flame renderers start hidden and are shown only by the boost logic in Update.
		transform.Find("llama1").renderer.enabled = false;	
		transform.Find("llama2").renderer.enabled = false;
		transform.Find("llama3").renderer.enabled = false;
		transform.Find("llama4").renderer.enabled = false;
		
		motor = false;
		// GameObject.Find returns null for a missing name, so each vayNN object has to exist in
		// the scene: vay01 is used just below and the rest when their trigger is reached.
		vay01 = GameObject.Find ("vay01");
		vay02 = GameObject.Find ("vay02");
		vay03 = GameObject.Find ("vay03");
		vay04 = GameObject.Find ("vay04");
		vay05 = GameObject.Find ("vay05");
		vay06 = GameObject.Find ("vay06");
		vay07 = GameObject.Find ("vay07");
		vay08 = GameObject.Find ("vay08");
		vay09 = GameObject.Find ("vay09");
		vay10 = GameObject.Find ("vay10");
		vay11 = GameObject.Find ("vay11");
		vay12 = GameObject.Find ("vay12");
		vay13 = GameObject.Find ("vay13");
		vay14 = GameObject.Find ("vay14");
		vay15 = GameObject.Find ("vay15");
		vay16 = GameObject.Find ("vay16");
		vay17 = GameObject.Find ("vay17");
		vay18 = GameObject.Find ("vay18");
		vay19 = GameObject.Find ("vay19");
		vay20 = GameObject.Find ("vay20");
		vay21 = GameObject.Find ("vay21");
		vay22 = GameObject.Find ("vay22");
		vay23 = GameObject.Find ("vay23");
		vay24 = GameObject.Find ("vay24");
		vay25 = GameObject.Find ("vay25");
		vay26 = GameObject.Find ("vay26");
		vay27 = GameObject.Find ("vay27");
		
		// definimos parametros velocidad
		frenada=7.0f;
		anguloRot = 0;
		destino = vay01.transform.position;	//el punto al que se dirige en el comienzo es el primero
		punto = 1;
		totalPoints=27;	
		
		// DIFICULTAD - Numero vueltas - VELOCIDAD 1st
		if (d.nivel==10 || d.nivel==20)
		{
			// With d.nivel 10 or 20 the race is one lap at base speed 12.5; any other value gives
			// three laps at 14.5.
			totalVueltas=1;
			moveSpeed=12.5f;
		}
		else
		{
			totalVueltas=3;
			moveSpeed=14.5f;
		}
		
		// Taken from the base speed before the random offset, so ayu is 3.125 or 3.625.
		ayu=moveSpeed/4;
		
		// The integer overload of Random.Range excludes its upper bound, so the offset is -2, -1,
		// 0 or 1; a base of 14.5 gives 12.5 to 15.5.
		moveSpeed = moveSpeed + Random.Range(-2, 2); //MODIFICACION ALEATRORIA DE LA VELOCIDAD DE LA I.A cada vez que comienza la carrera
		// Kept so the vay14 trigger can restore the speed that vay13 raised to 26.
		moveSpeedOrigen=moveSpeed;
		rotationSpeed = moveSpeed / 8.0f;
		
		//valor aleatorio para la rotacion inicial (random)
		float y = transform.rotation.eulerAngles.y + Random.Range(-20, 20);
		// Only the yaw is replaced, turned by -20 to 19 degrees; pitch and roll stay.
		Quaternion rotationY = transform.rotation;
		Vector3 euler = rotationY.eulerAngles; euler.y = y;
		rotationY.eulerAngles = euler;
		transform.rotation = rotationY;

		// Both yaw fields start equal, so the first frame's steering difference is zero.
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		// rueda
		rposVolante=0;
		actualSpeed=0;
		aereo=false;
		estadoInicio = transform.position;
		estadoFinal	= transform.position;
		
	}
	//-----------------------------------------------
	//--COCHE AI-----------------
	//-------------------------
	public void texturasCoche(){
		// The rival's texture number has to differ from d.coche, so the loop redraws until it
		// does; the floored float draw gives 1 to 4.
		int aleatorio 		= d.coche;
		int aleatorioCoche 	= Mathf.FloorToInt(Random.Range(1, 4.99f));
		while(aleatorio==aleatorioCoche) aleatorioCoche 	= Mathf.FloorToInt(Random.Range(1, 4.99f));
		
		// Every MeshRenderer under carroceria gets the same texture; reading .material gives each
		// renderer its own material instance.
		Component[] meshes= transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer));
		foreach (Renderer rendererMesh in meshes){
			
			switch (aleatorioCoche){
				case 1: rendererMesh.material.mainTexture=texturaF1; break;
				case 2: rendererMesh.material.mainTexture=texturaF2; break;
				case 3: rendererMesh.material.mainTexture=texturaF3; break;
				case 4: rendererMesh.material.mainTexture=texturaF4; break;
			}
			
		}
	}
	//-------------------------
	
	public void Update()
	{
		Vector3 angulos= new Vector3();
		Vector3 rotacion= new Vector3();
		estadoInicio = transform.position; //posicion inicial del coche.
		
		//TURBOS
		tiempoTurbo = tiempoTurbo + Time.deltaTime ;
		
		
		// TIEMPO VUELTA
		//=====================
		triggerTime = triggerTime + Time.deltaTime;
		// cambio de la velocidad al comenzar
		if(d.juego<2){
			
			// Engine sound, speed changes and steering run only while d.juego is below 2; outside
			// that the car keeps moving straight at actualSpeed.
			if(!motor)
			{	
				audio.Play();
				motor=true;
			}
			
			// Speed rises by 0.3 per frame, not per second; tiempoTurbo is held at 1 during the
			// ramp, so flames appear as soon as it ends and show for about a second.
			if (actualSpeed < moveSpeed && punto<totalPoints)
			{
				actualSpeed = actualSpeed + 0.3f;
				turboActivo = true;
				tiempoTurbo = 1f;
				// During a ramp jump speed goes straight to moveSpeed, which vay13 set to 26.
				if(vuelo==true) {actualSpeed = moveSpeed;}
			}
			
			// After a +0.3 step speed is at most moveSpeed+0.3, inside the 0.4 margin, so the two
			// branches never alternate; this one slows the car after vay14 drops the 26.
			if (actualSpeed > moveSpeed+0.4f && punto<totalPoints)  actualSpeed = actualSpeed - 0.2f;
			
			// es el trigger de bajada pero he creado unos colliders para que no se pierda
			if (punto==totalPoints)
			{
				// Only on the run to vay27: speed falls by frenada per second, and once below zero
				// the car stops, the engine sound ends and the flames are hidden.
				actualSpeed = actualSpeed - frenada * Time.deltaTime;
				if (actualSpeed<0) 
				{
					actualSpeed=0;
					audio.Stop();
					transform.Find("llama1").renderer.enabled  =false;
					transform.Find("llama2").renderer.enabled  =false;
					transform.Find("llama3").renderer.enabled  =false;
					transform.Find("llama4").renderer.enabled  =false;
				}
			}
			
			// Rotacion
			rotationSpeed = (actualSpeed / 8.0f);
			// Used as the Slerp fraction: at speed 14.5 and 60 frames per second the car turns
			// about 3 percent of the remaining angle to destino each frame, so slower cars turn
			// more gently.
			float maxRadiansDelta = rotationSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Slerp(transform.rotation, 
			Quaternion.LookRotation(destino - transform.position), maxRadiansDelta);
		}
		// FUNCION AEREO + Suponemos gravedad
		RaycastHit 	hit;
			
		aereo=false;
		// No ground within 1.1 units below the body makes the car count as airborne, except during
		// a ramp jump.
		if (!vuelo && !Physics.Raycast(transform.Find("carroceria").transform.position, -Vector3.up, out hit, 1.1f))
		{
			aereo=true;
			turboActivo = false;
			
			if(actualSpeed>ayu)
			{
				// Drops 0.8 per frame but not below ayu; a car already below ayu keeps its speed.
				actualSpeed=actualSpeed-0.8f;
				if(actualSpeed<ayu) actualSpeed=ayu;
			}
		}
		
		// Movimiento
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;

		// INCLINACION RUEDAS 
		rotacion = transform.FindChild("rueda1").transform.localEulerAngles;
		float corregir = 0;

		nrotacion = transform.rotation.eulerAngles.y;
		// Yaw change since last frame, rounded to two decimals; times 20 it becomes the steering
		// angle, so 0.5 degrees of turn in one frame shows as 10.
		rotacion.y = Mathf.Round((nrotacion + corregir - rrotacion) *100)/100;
		
		rotacion.y = rotacion.y*20;
		
		// A yaw change of more than 1 degree in one frame starts a boost by resetting tiempoTurbo
		// to 0.
		if (rotacion.y>20 || rotacion.y<-20)
		{
			turboActivo = true;
			tiempoTurbo = 0;
		}

		// Flames show from 1 to 2 seconds after the boost timer was reset; then turboActivo clears
		// and they stay hidden.
		if (turboActivo == true && tiempoTurbo > 1f)	//fuego-
		{
			transform.Find("llama1").renderer.enabled  =true;	//fuego-
			transform.Find("llama2").renderer.enabled  =true;
			transform.Find("llama3").renderer.enabled  =true;
			transform.Find("llama4").renderer.enabled  =true;
		}
		if (turboActivo == true && tiempoTurbo > 2f)
		{
			transform.Find("llama1").renderer.enabled  =false;	//fuego-
			transform.Find("llama2").renderer.enabled  =false;
			transform.Find("llama3").renderer.enabled  =false;
			transform.Find("llama4").renderer.enabled  =false;
			turboActivo = false;
		}
		
		// Clamped to ±20 only after the boost check, so that check sees the unclamped value.
		if(rotacion.y>20)	rotacion.y=20;
		if(rotacion.y<-20)	rotacion.y=-20;
		rotacion.z = 0;

		transform.FindChild("rueda1").transform.localEulerAngles = rotacion;
		transform.FindChild("rueda2").transform.localEulerAngles = rotacion;
		
		// RUEDAS GIRO + Formula (2 x pi x R x Angulo)/360
		estadoFinal	= transform.position;
		distancia = Vector3.Distance(estadoInicio , estadoFinal);
		// Roll in degrees for a wheel of radius 0.5, distance over radius times 57.29578; moving
		// 0.25 units turns the wheels about 28.6 degrees.
		angulos = Vector3.right * (2 * distancia * 57.29578f);
		
		// Rear wheels turn by the increment, while the front wheels get the running total in
		// anguloRot because their euler angles are rewritten each frame with the steering yaw.
		transform.FindChild("rueda3").transform.Rotate(angulos);
		transform.FindChild("rueda4").transform.Rotate(angulos);
		
		anguloRot=anguloRot+angulos.x;
		if(anguloRot>360) anguloRot=anguloRot-360;
		
		rotacion = new Vector3(anguloRot, rotacion.y, 0); 

		transform.FindChild("rueda1").transform.localEulerAngles = rotacion;
		transform.FindChild("rueda2").transform.localEulerAngles = rotacion;
		
		if(aereo) audio.pitch=1.4f; 
		else audio.pitch=1;
		
		//reseteo si queda boca arriba
		if(invertido==false)if(transform.localEulerAngles.z>80) if(transform.localEulerAngles.z<280) 
		{
			// A roll between 80 and 280 degrees means the car is on its side or upside down, so it
			// is stopped and reseteo puts it back.
			actualSpeed=0;
			rotacion.y=0;reseteo();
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
		// Puts the car two waypoints behind the one it was heading for, e.g. heading for vay10
		// puts it on vay08. punto 1 to 3 all use vay01. Covers punto 1 to 27.
		switch (punto) {
			case 1: transWaypoint=vay01.transform; break;
			case 2: transWaypoint=vay01.transform; break;
			case 3: transWaypoint=vay01.transform; break;
			case 4: transWaypoint=vay02.transform; break;
			case 5: transWaypoint=vay03.transform; break;
			case 6: transWaypoint=vay04.transform; break;
			case 7: transWaypoint=vay05.transform; break;
			case 8: transWaypoint=vay06.transform; break;
			case 9: transWaypoint=vay07.transform; break;
			case 10: transWaypoint=vay08.transform; break;
			case 11: transWaypoint=vay09.transform; break;
			case 12: transWaypoint=vay10.transform; break;
			case 13: transWaypoint=vay11.transform; break;
			case 14: transWaypoint=vay12.transform; break;
			case 15: transWaypoint=vay13.transform; break;
			case 16: transWaypoint=vay14.transform; break;
			case 17: transWaypoint=vay15.transform; break;
			case 18: transWaypoint=vay16.transform; break;
			case 19: transWaypoint=vay17.transform; break;
			case 20: transWaypoint=vay18.transform; break;
			case 21: transWaypoint=vay19.transform; break;
			case 22: transWaypoint=vay20.transform; break;
			case 23: transWaypoint=vay21.transform; break;
			case 24: transWaypoint=vay22.transform; break;
			case 25: transWaypoint=vay23.transform; break;
			case 26: transWaypoint=vay24.transform; break;
			case 27: 
				transWaypoint=vay24.transform; 
				// Resetting while heading for vay27 also takes one from vuelta: vay26 counts that lap again.
				vuelta=vuelta-1;
			break;
		}
		// destino becomes the respawn waypoint while punto keeps its value until the next waypoint
		// trigger.
		destino=transWaypoint.position;
		transform.position=destino;
		// The car faces wherever that waypoint object faces.
		transform.rotation=transWaypoint.rotation;
		
		// Clears physics motion left from the crash; Update's scripted movement does not use the
		// rigidbody.
		rigidbody.velocity    = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}

	//-----------------------------------------------
	//--VAY COCHE-----------------------
	//-----------------------------------------------
	public void OnTriggerEnter (Collider disparador)
	{
		// CHECKPOINTS
		//=============
		string puntoActual = null;		//extraemos el elemento gameobject con el que se colisiona
		// Waypoints are matched by name alone, not checked against punto, so touching any vayNN
		// trigger sends the car toward the one after it.
		puntoActual=disparador.gameObject.name;	
		//posiciones de los waypoints
		if (puntoActual == "vay01"){destino = vay02.transform.position; punto=2;}
		else if (puntoActual == "vay02"){destino = vay03.transform.position; punto=3;}
		else if (puntoActual == "vay03"){destino = vay04.transform.position;punto=4;}
		else if (puntoActual == "vay04"){destino = vay05.transform.position;punto=5;}
		else if (puntoActual == "vay05"){destino = vay06.transform.position;punto=6;}
		else if (puntoActual == "vay06"){destino = vay07.transform.position;punto=7;}
		else if (puntoActual == "vay07"){destino = vay08.transform.position;punto=8;}
		else if (puntoActual == "vay08"){destino = vay09.transform.position;punto=9;}
		else if (puntoActual == "vay09"){destino = vay10.transform.position;punto=10;}
		else if (puntoActual == "vay10"){destino = vay11.transform.position;punto=11;}
		else if (puntoActual == "vay11"){destino = vay12.transform.position;punto=12;}
		else if (puntoActual == "vay12"){destino = vay13.transform.position;punto=13;}
		else if (puntoActual == "vay13"){destino = vay14.transform.position; moveSpeed=26;vuelo=true; punto=14;}		// Rampas
		else if (puntoActual == "vay14"){destino = vay15.transform.position; moveSpeed=moveSpeedOrigen;vuelo=false; punto=15;}	// Rampas
		else if (puntoActual == "vay15"){destino = vay16.transform.position;punto=16;}
		else if (puntoActual == "vay16"){destino = vay17.transform.position;punto=17;}
		else if (puntoActual == "vay17"){destino = vay18.transform.position;punto=18;}
		else if (puntoActual == "vay18"){destino = vay19.transform.position;punto=19;}
		else if (puntoActual == "vay19"){destino = vay20.transform.position;punto=20;}
		else if (puntoActual == "vay20"){destino = vay21.transform.position;punto=21;}
		else if (puntoActual == "vay21"){destino = vay22.transform.position;punto=22;}
		else if (puntoActual == "vay22"){destino = vay23.transform.position;punto=23;}
		else if (puntoActual == "vay23"){destino = vay24.transform.position;punto=24;}
		else if (puntoActual == "vay24"){destino = vay25.transform.position;punto=25;}
		else if (puntoActual == "vay25"){destino = vay26.transform.position;punto=26;}
		else if (puntoActual == "vay26" && triggerTime>30)
		{
			// Touching vay26 within 30 seconds of the last count does nothing, leaving vuelta,
			// destino and punto as they were.
			vuelta=vuelta+1;
			triggerTime=0;
			// With totalVueltas 3 the count runs 1, 2, 3; on the third, d.rivalLlego is set and
			// punto 27 starts the braking in Update.
			if (vuelta<totalVueltas)  {destino = vay01.transform.position;punto=1;}
			else  {d.rivalLlego = true; destino = vay27.transform.position; punto=27;}
		}
		// Esta comprobacion es otra forma de hacerlo, se puede comprobar si un objeto determinado colisiona con nosotros
		if (puntoActual=="triggerInferior") reseteo();

	}
}
