/*
 * Drives a rival car along a chain of trigger waypoints named way01 to way74, steering toward one
 * target point at a time. Start looks the waypoints up by name and picks a body texture, a
 * randomised top speed and a randomised heading. Update then turns the car toward destino, moves
 * actualSpeed toward moveSpeed, moves the car forward and animates the wheels, exhaust flames and
 * engine pitch. OnTriggerEnter advances the route: entering a waypoint's collider sets punto and
 * destino to the next waypoint and can change moveSpeed, vuelo and invertido for the fast
 * sections. reseteo puts the car back on an earlier waypoint, and the waypoint fields it and
 * OnTriggerEnter read are filled only in Start.
 */
using UnityEngine;

[System.Serializable]
public class wayPoints32 : MonoBehaviour {
	/// <summary>
	/// Body textures chosen by texturasCoche from a number 1 to 4; each maps to texturaF1 to
	/// texturaF4 in order.
	/// </summary>
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;
	
	/// <summary>
	/// Waypoints resolved by name in Start; OnTriggerEnter reads the next one's position and
	/// reseteo reads an earlier one's transform.
	/// </summary>
	private GameObject way01;
	private GameObject way02;
	private GameObject way03;
	private GameObject way04;
	private GameObject way05;
	private GameObject way06;
	private GameObject way07;
	private GameObject way08;
	private GameObject way09;
	private GameObject way10;
	private GameObject way11;
	private GameObject way12;
	private GameObject way13;
	private GameObject way14;
	private GameObject way15;
	private GameObject way16;
	private GameObject way17;
	private GameObject way18;
	private GameObject way19;
	private GameObject way20;
	private GameObject way21;
	private GameObject way22;
	private GameObject way23;
	private GameObject way24;
	private GameObject way25;
	private GameObject way26;
	private GameObject way27;
	private GameObject way28;
	private GameObject way29;
	private GameObject way30;
	private GameObject way31;
	private GameObject way32;
	private GameObject way33;
	private GameObject way34;
	private GameObject way35;
	private GameObject way36;
	private GameObject way37;
	private GameObject way38;
	private GameObject way39;
	private GameObject way40;
	private GameObject way41;
	private GameObject way42;
	private GameObject way43;
	private GameObject way44;
	private GameObject way45;
	private GameObject way46;
	private GameObject way47;
	private GameObject way48;
	private GameObject way49;
	private GameObject way50;
	private GameObject way51;
	private GameObject way52;
	private GameObject way53;
	private GameObject way54;
	private GameObject way55;
	private GameObject way56;
	private GameObject way57;
	private GameObject way58;
	private GameObject way59;
	private GameObject way60;
	private GameObject way61;
	private GameObject way62;
	private GameObject way63;
	private GameObject way64;
	private GameObject way65;
	private GameObject way66;
	private GameObject way67;
	private GameObject way68;
	private GameObject way69;
	private GameObject way70;
	private GameObject way71;
	private GameObject way72;
	private GameObject way73;
	private GameObject way74;
	
	
	/// <summary>
	/// Number of the waypoint the car is heading to: 1 at start, set by OnTriggerEnter to the
	/// entered waypoint's number plus one.
	/// </summary>
	private int punto;
	/// <summary>
	/// World position the car steers toward, always a waypoint position.
	/// </summary>
	private Vector3 destino;
	private float rotationSpeed;
	/// <summary>
	/// Target cruising speed; actualSpeed is pushed toward it each frame, and waypoint triggers
	/// raise it for fast sections.
	/// </summary>
	private float moveSpeed;
	/// <summary>
	/// Randomised base speed from Start, restored after each fast section.
	/// </summary>
	private float moveSpeedOrigen;
	private float actualSpeed;
	/// <summary>
	/// Braking rate in units per second once the last point is reached.
	/// </summary>
	private float frenada;
	private float distancia;
		
	private Vector3 estadoInicio;		//Estado inicial al principio de la actualizacion de frame
	private Vector3 estadoFinal;		//Estado final al final de la actualizacion de frame
	
	/// <summary>
	/// Value of punto at which the car stops accelerating and brakes: 27 on level 17, otherwise 74.
	/// </summary>
	private int totalPoints;
	
	/// <summary>
	/// Yaw at the end of the previous frame; Update compares it with nrotacion to get this frame's
	/// turn.
	/// </summary>
	private float rrotacion;
	private float nrotacion;
	private float rposVolante;
	/// <summary>
	/// Accumulated rolling angle of the front wheels, kept below 360 by wrapping.
	/// </summary>
	private float anguloRot;
	/// <summary>
	/// A quarter of the base speed before the random bonus; the lowest speed the ground check slows
	/// the car down to.
	/// </summary>
	private float ayu;
	private bool aereo;
	/// <summary>
	/// Set on jump and loop sections: acceleration jumps straight to moveSpeed and the ground
	/// raycast is skipped.
	/// </summary>
	private bool vuelo;
	/// <summary>
	/// Set inside the fast sections so the rollover check in Update does not reset the car while it
	/// is upside down.
	/// </summary>
	private bool invertido;
	/// <summary>
	/// Whether the engine sound has been started, so audio.Play runs once.
	/// </summary>
	private bool motor;
	private bool turboActivo;
	/// <summary>
	/// Seconds since the last sharp turn or end of acceleration; the flames show while it is
	/// between 1 and 2.
	/// </summary>
	private float tiempoTurbo;
	
	/// <summary>
	/// Sets up the texture, the flames, the waypoint lookup, the speeds and the heading before the
	/// first Update.
	/// </summary>
	public virtual void Start () {texturasCoche();
		turboActivo = false;
		tiempoTurbo = 9f;
		
		// The four flame renderers start hidden; Update shows them only during the turbo window.
		transform.Find("llama1").renderer.enabled = false;
		transform.Find("llama2").renderer.enabled = false;
		transform.Find("llama3").renderer.enabled = false;
		transform.Find("llama4").renderer.enabled = false;
	
		motor = false;
	
	
		
		// GameObject.Find matches by name across the active scene, so each waypoint object must
		// exist and be active here.
		way01 = GameObject.Find("way01");
		way02 = GameObject.Find("way02");
		way03 = GameObject.Find("way03");
		way04 = GameObject.Find("way04");
		way05 = GameObject.Find("way05");
		way06 = GameObject.Find("way06");
		way07 = GameObject.Find("way07");
		way08 = GameObject.Find("way08");
		way09 = GameObject.Find("way09");
		way10 = GameObject.Find("way10");
		way11 = GameObject.Find("way11");
		way12 = GameObject.Find("way12");
		way13 = GameObject.Find("way13");
		way14 = GameObject.Find("way14");
		way15 = GameObject.Find("way15");
		way16 = GameObject.Find("way16");
		way17 = GameObject.Find("way17");
		way18 = GameObject.Find("way18");
		way19 = GameObject.Find("way19");
		way20 = GameObject.Find("way20");
		way21 = GameObject.Find("way21");
		way22 = GameObject.Find("way22");
		way23 = GameObject.Find("way23");
		way24 = GameObject.Find("way24");
		way25 = GameObject.Find("way25");
		way26 = GameObject.Find("way26");
		way27 = GameObject.Find("way27");
		way28 = GameObject.Find("way28");
		way29 = GameObject.Find("way29");
		way30 = GameObject.Find("way30");
		way31 = GameObject.Find("way31");
		way32 = GameObject.Find("way32");
		way33 = GameObject.Find("way33");
		way34 = GameObject.Find("way34");
		way35 = GameObject.Find("way35");
		way36 = GameObject.Find("way36");
		way37 = GameObject.Find("way37");
		way38 = GameObject.Find("way38");
		way39 = GameObject.Find("way39");
		way40 = GameObject.Find("way40");
		way41 = GameObject.Find("way41");
		way42 = GameObject.Find("way42");
		way43 = GameObject.Find("way43");
		way44 = GameObject.Find("way44");
		way45 = GameObject.Find("way45");
		way46 = GameObject.Find("way46");
		way47 = GameObject.Find("way47");
		way48 = GameObject.Find("way48");
		way49 = GameObject.Find("way49");
		way50 = GameObject.Find("way50");
		way51 = GameObject.Find("way51");
		way52 = GameObject.Find("way52");
		way53 = GameObject.Find("way53");
		way54 = GameObject.Find("way54");
		way55 = GameObject.Find("way55");
		way56 = GameObject.Find("way56");
		way57 = GameObject.Find("way57");
		way58 = GameObject.Find("way58");
		way59 = GameObject.Find("way59");
		way60 = GameObject.Find("way60");
		way61 = GameObject.Find("way61");
		way62 = GameObject.Find("way62");
		way63 = GameObject.Find("way63");
		way64 = GameObject.Find("way64");
		way65 = GameObject.Find("way65");
		way66 = GameObject.Find("way66");
		way67 = GameObject.Find("way67");
		way68 = GameObject.Find("way68");
		way69 = GameObject.Find("way69");
		way70 = GameObject.Find("way70");
		way71 = GameObject.Find("way71");
		way72 = GameObject.Find("way72");
		way73 = GameObject.Find("way73");
		way74 = GameObject.Find("way74");
		
		// Level 17 uses a shorter route of 27 points and a lower speed.
		if(d.nivel == 17)
		{
			totalPoints = 27;
			moveSpeed = 12;
		}
		else
		{
			totalPoints = 74;
			moveSpeed = 13;
		}
		frenada = 8;
		
		anguloRot = 0;
		// The car starts heading for way01 with punto 1.
		destino = way01.transform.position;
		punto = 1;
		
		// Speed bonus: with moveSpeed 13, ayu is 3.25 and Random.Range returns a float from 0 to
		// 3.25, so the top speed ends between 13 and 16.25.
		ayu = moveSpeed/4;
		moveSpeed += Random.Range(0,ayu);
		
		moveSpeedOrigen = moveSpeed;
		// Initial turn rate; Update recomputes it from actualSpeed each frame.
		rotationSpeed = moveSpeed/8;
		
		// Both arguments are ints, so Random.Range returns a whole number from -20 to 19, giving
		// each rival a slightly different starting heading.
		float anguloq = transform.rotation.eulerAngles.y+Random.Range(-20,20);
		var newRotationq = transform.rotation;
		Vector3 anguleq = newRotationq.eulerAngles;
		anguleq.y = anguloq;
		newRotationq.eulerAngles = anguleq;
		transform.rotation = newRotationq;
		// Previous and current yaw start equal, so the first frame shows no steering angle on the
		// front wheels.
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		rposVolante = 0;
		
		actualSpeed = 0;
		
		aereo = false;
		
		estadoInicio = transform.position;
		estadoFinal = transform.position;
		
	}
	
	
	/// <summary>
	/// Paints every mesh of the carroceria child with one of the four textures, chosen at random
	/// but never the number held in d.coche.
	/// </summary>
	public virtual void texturasCoche()
	{
		int miM = d.coche;
		// Random.Range(1, 4.99f) gives a float from 1 to 4.99; flooring yields 1, 2, 3 or 4 with
		// nearly equal odds.
		int otroNumero = Mathf.FloorToInt(Random.Range(1,4.99f));
		
		// Re-rolls until the number differs from d.coche; if d.coche is outside 1 to 4 the first
		// roll is kept.
		while(miM == otroNumero)
		{
			otroNumero = Mathf.FloorToInt(Random.Range(1,4.99f));
		}
		// Renderer.material gives each renderer its own material instance, so only this car's
		// meshes change.
		foreach(Renderer child in transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer)))
		{
			int miMuneco = otroNumero;
			switch(miMuneco)
			{
				case 1:
					child.material.mainTexture = texturaF1;
				break;
				case 2:
					child.material.mainTexture = texturaF2;
				break;
				case 3:
					child.material.mainTexture = texturaF3;
				break;
				case 4:
					child.material.mainTexture = texturaF4;
				break;
				
				default: break;
			}
		}
	}
	/// <summary>
	/// Runs each frame: throttle and steering toward destino, then the ground check, forward
	/// motion, wheel and flame animation, and the rollover reset.
	/// </summary>
	public virtual void Update () {
		Vector3 ask;
		ask = new Vector3();
		
		Vector3 pos;
		pos = new Vector3();
		
		// Position before this frame's move; the distance from it to the new position drives the
		// wheel roll below.
		estadoInicio = transform.position;		//Estado inicial al principio del frame
		
		tiempoTurbo += Time.deltaTime;
		// Throttle, braking and steering run only while d.juego is below 2; the move, ground check
		// and wheel animation below run every frame.
		if(d.juego < 2)
		{
			if(motor == false)
			{
				audio.Play();
				motor = true;
			}
			
			//********** ACELERACION Y FRENADO
			if(actualSpeed < moveSpeed && punto < totalPoints)
			{
				// Speeds up by a fixed 0.3 per frame rather than per second. Holding tiempoTurbo
				// at 1 while accelerating means the flames appear on the first frame after the car
				// reaches speed and stay for about one second.
				actualSpeed += 0.3f;
				turboActivo = true;
				tiempoTurbo = 1;
				// On jump and loop sections the car reaches the target speed at once instead of
				// ramping up.
				if(vuelo == true)
					actualSpeed = moveSpeed;
			}
			// The 0.4 margin keeps the car from switching between speeding up and slowing down on
			// consecutive frames.
			if(actualSpeed > moveSpeed+0.4f && punto < totalPoints)
			{
				actualSpeed -= 0.2f;
			}
		
			// On the last point the car brakes at frenada units per second; from 13 it takes about
			// 1.6 seconds to stop.
			if(punto == totalPoints)
			{
						actualSpeed -= 	frenada*Time.deltaTime;
				if(actualSpeed < 0)
				{
					// Once stopped, the speed is clamped to 0 and the engine and flames are turned
					// off; this runs again on each later frame.
					actualSpeed = 0;
					
					
					audio.Stop();
					transform.Find("llama1").renderer.enabled = false;
					transform.Find("llama2").renderer.enabled = false;
					transform.Find("llama3").renderer.enabled = false;
					transform.Find("llama4").renderer.enabled = false;
				}
			}
			
			
		
			//********** VELOCIDAD DE ROTACIÓN EN FUNCIÓN A LA VELOCIDAD ACTUAL
			rotationSpeed = actualSpeed/8;
			
			//HACIA DONDE TIENE QUE IR 
			float step;
			// Slerp fraction for this frame: at speed 16 and 60 frames per second, step is 2/60,
			// about 3% of the remaining turn each frame.
			step = rotationSpeed* Time.deltaTime;
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(destino - transform.position),step);
		}
		
		
		
		//*** SOLUCION PIRATEO ***
		RaycastHit hit;
		hit = new RaycastHit();
		bool aa = false;
		// The ground check is skipped on jump sections, where the car is expected to leave the
		// ground.
		if(vuelo == false)
		{
			// Casts 1.1 units straight down from the body; no hit means the wheels are off the
			// ground.
			if (!Physics.Raycast(transform.Find("carroceria").transform.position,-Vector3.up,out hit,1.1f))
			{
				aa = true;
				turboActivo = false;
				// While airborne the car loses 0.4 per frame but never drops below ayu; a car
				// already slower than ayu keeps its speed.
				if(actualSpeed > ayu)
				{
					actualSpeed -= 0.4f;
					if(actualSpeed < ayu)
						actualSpeed = ayu;
				}
				
			}
		}
		
		
		
		//** LA RUEDA GIRARA GIRARÁ ANGULARMENTE
		//GIRO DE LAS RUEDAS
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;
	
		// Starts from the current front wheel angles so their x value survives until it is
		// replaced below.
		pos = transform.Find("rueda1").transform.localEulerAngles;
		
	
		float ang = 0;
		nrotacion = transform.rotation.eulerAngles.y;
		// This frame's yaw change in degrees, rounded to two decimals: a turn from 90.0 to 90.5
		// gives 0.5, which the next line scales to a steering angle of 10.
		pos.y = Mathf.Round((nrotacion+ang-rrotacion)*100)/100;
		
		pos.y = pos.y*20;
		
		
		// A turn of more than 1 degree in one frame counts as sharp; restarting tiempoTurbo at 0
		// makes the flames show from 1 to 2 seconds later.
		if(pos.y > 20 || pos.y < -20)
		{
			turboActivo = true;
			tiempoTurbo = 0;
		}
		
		// Flames show while the turbo is active and more than a second has passed.
		if(turboActivo == true && tiempoTurbo > 1f)
		{
			transform.Find("llama1").renderer.enabled = true;
			transform.Find("llama2").renderer.enabled = true;
			transform.Find("llama3").renderer.enabled = true;
			transform.Find("llama4").renderer.enabled = true;
		}
		// After two seconds the flames are hidden and the turbo ends, so they show for about one
		// second.
		if(turboActivo == true && tiempoTurbo > 2f)
		{
			transform.Find("llama1").renderer.enabled = false;
			transform.Find("llama2").renderer.enabled = false;
			transform.Find("llama3").renderer.enabled = false;
			transform.Find("llama4").renderer.enabled = false;
			turboActivo = false;
		}
		
		
		// Steering is limited to 20 degrees either way for the front wheels.
		if(pos.y > 20)
			pos.y = 20;
		if(pos.y < -20)
			pos.y = -20;
		pos.z = 0;	
		
		// Applies the steering angle before the roll is worked out; the same wheels get their
		// final angles further down.
		transform.Find("rueda1").transform.localEulerAngles = pos;
		transform.Find("rueda2").transform.localEulerAngles = pos;
		
		
		//************** GIRO DE LAS RUEDAS ******************
		estadoFinal = transform.position;
		// Distance moved this frame, taken after the forward move.
		distancia = Vector3.Distance(estadoInicio,estadoFinal);

		// Roll angle for a wheel of radius 0.5: distance divided by radius in radians, turned into
		// degrees. Moving 0.2 units gives 0.4 radians, about 22.9 degrees.
		ask = Vector3.right*(2*distancia*Mathf.Rad2Deg);
		// The rear wheels are rotated incrementally, while the front wheels get an absolute angle
		// built from anguloRot so they can carry steering too.
		transform.Find("rueda3").transform.Rotate(ask);
		transform.Find("rueda4").transform.Rotate(ask);
		
		anguloRot += ask.x;
		// Wraps the roll angle so it stays within one turn.
		if(anguloRot > 360)
			anguloRot-=360;
		
		// Front wheel angles: accumulated roll on x, clamped steering on y, no tilt on z.
		pos = new Vector3(anguloRot,pos.y,0);
		transform.Find("rueda1").transform.localEulerAngles = pos;
		transform.Find("rueda2").transform.localEulerAngles = pos;
		
		
		
		
		//*** SOLUCION PIRATEO ***	
		if(aa == true)
			audio.pitch = 1.4f;
		else
			audio.pitch = 1f;
		
		// Outside the loop sections, a roll between 80 and 280 degrees on z means the car is on
		// its side or upside down, so it is stopped and respawned.
		if(invertido == false)
		if(transform.localEulerAngles.z > 80)
		if(transform.localEulerAngles.z < 280)
		{
			actualSpeed = 0;
			pos.y = 0;
			reseteo();
		}
		
		// Keeps this frame's yaw so the next frame can measure its own turn.
		rrotacion = nrotacion;
		
		
		//*************** fin actualizacion
		estadoInicio = transform.position;
	}
	
	/// <summary>
	/// Puts the car on an earlier waypoint, keeping punto unchanged, and clears its physics motion;
	/// called on rollover and on entering triggerInferior.
	/// </summary>
	public virtual void reseteo()
	{
		Transform esto = null;
		// Maps the checkpoint being driven to onto an earlier one to respawn at, mostly two back.
		// Inside the fast sections, punto 32 to 37 go back to way30 and punto 51 to 56 go back to
		// way49. Only punto 1 to 74 have a case; any other value leaves esto null.
		switch(punto)
		{
			case 1: esto = way01.transform; break;
			case 2: esto = way01.transform; break;
			case 3: esto = way01.transform; break;
			case 4: esto = way02.transform; break;
			case 5: esto = way03.transform; break;
			case 6: esto = way04.transform; break;
			case 7: esto = way05.transform; break;
			case 8: esto = way06.transform; break;
			case 9: esto = way07.transform; break;
			case 10: esto = way08.transform; break;
			case 11: esto = way09.transform; break;
			case 12: esto = way10.transform; break;
			case 13: esto = way11.transform; break;
			case 14: esto = way12.transform; break;
			case 15: esto = way13.transform; break;
			case 16: esto = way14.transform; break;
			case 17: esto = way15.transform; break;
			case 18: esto = way16.transform; break;			
			case 19: esto = way17.transform; break;
			case 20: esto = way18.transform; break;
			case 21: esto = way19.transform; break;
			case 22: esto = way20.transform; break;
			case 23: esto = way21.transform; break;
			case 24: esto = way22.transform; break;
			case 25: esto = way23.transform; break;
			case 26: esto = way24.transform; break;
			case 27: esto = way25.transform; break;
			case 28: esto = way26.transform; break;
			case 29: esto = way27.transform; break;
			case 30: esto = way28.transform; break;
			
			case 31: esto = way29.transform; break;
			case 32: esto = way30.transform; break;
			case 33: esto = way30.transform; break;
			case 34: esto = way30.transform; break;
			case 35: esto = way30.transform; break;
			case 36: esto = way30.transform; break;
			case 37: esto = way30.transform; break;
			case 38: esto = way37.transform; break;
			case 39: esto = way37.transform; break;
			case 40: esto = way38.transform; break;
			
			case 41: esto = way39.transform; break;
			case 42: esto = way40.transform; break;
			case 43: esto = way41.transform; break;
			case 44: esto = way42.transform; break;
			case 45: esto = way43.transform; break;
			case 46: esto = way44.transform; break;
			case 47: esto = way45.transform; break;
			case 48: esto = way46.transform; break;
			case 49: esto = way47.transform; break;
			case 50: esto = way48.transform; break;
			
			case 51: esto = way49.transform; break;
			case 52: esto = way49.transform; break;
			case 53: esto = way49.transform; break;
			case 54: esto = way49.transform; break;
			case 55: esto = way49.transform; break;
			case 56: esto = way49.transform; break;
			case 57: esto = way56.transform; break;
			case 58: esto = way56.transform; break;
			case 59: esto = way57.transform; break;
			case 60: esto = way58.transform; break;
			
			case 61: esto = way59.transform; break;
			case 62: esto = way60.transform; break;
			case 63: esto = way61.transform; break;
			case 64: esto = way62.transform; break;
			case 65: esto = way63.transform; break;
			case 66: esto = way64.transform; break;
			case 67: esto = way65.transform; break;
			case 68: esto = way66.transform; break;
			case 69: esto = way67.transform; break;
			case 70: esto = way68.transform; break;
			
			case 71: esto = way69.transform; break;
			case 72: esto = way70.transform; break;
			case 73: esto = way71.transform; break;
			case 74: esto = way72.transform; break;
			default: break;
		}
		
		// destino becomes the respawn point itself and the car takes that waypoint's rotation, so
		// it faces the way the waypoint is oriented.
		destino = esto.position;
		transform.position = destino;
		transform.rotation = esto.rotation;
		
		// Clears the rigidbody's linear and angular velocity so the car does not carry its fall or
		// spin into the respawn.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	/// <summary>
	/// Advances the route when the car enters a collider, going by the other object's name:
	/// waypoint wayNN sets destino to the next waypoint and punto to NN plus one, and some
	/// waypoints also switch the speed mode.
	/// </summary>
	public virtual void OnTriggerEnter (Collider disparador) {
		string esto = null;
		esto = disparador.gameObject.name;
		
		switch(esto)
		{
			case "way01": 
				destino = way02.transform.position;
				punto = 2; break;
			case "way02": 
				destino = way03.transform.position;
				punto = 3; break;
			case "way03": 
				destino = way04.transform.position;
				punto = 4; break;
			case "way04":
				destino = way05.transform.position;
				punto = 5; break;
			case "way05":
				destino = way06.transform.position;
				punto = 6; break;
			case "way06": 
				destino = way07.transform.position;
				punto = 7; break;
			case "way07":
				destino = way08.transform.position;
				punto = 8; break;
			case "way08":
				destino = way09.transform.position;
				// way08 starts a jump section: higher target speed, and vuelo makes Update skip
				// the ground check and jump straight to that speed.
				moveSpeed = 18;
				vuelo = true;
				punto = 9; break;
			case "way09":
			case "way10":
				// Both way09 and way10 end with destino at way11 and punto 11; entering way09 also
				// restores the base speed and clears vuelo.
				if(esto == "way09")
				{
					destino = way10.transform.position;
					moveSpeed = moveSpeedOrigen;
					vuelo = false;
					punto = 10;
				}
				destino = way11.transform.position; 
				punto = 11; break;
			case "way11":
				destino = way12.transform.position; 
				punto = 12; break;
			case "way12":
				destino = way13.transform.position; 
				punto = 13; break;
			case "way13":
				destino = way14.transform.position; 
				punto = 14; break;
			case "way14":
				destino = way15.transform.position; 
				punto = 15; break;
			case "way15":
				destino = way16.transform.position; 
				punto = 16; break;
			case "way16":
				destino = way17.transform.position; 
				punto = 17; break;
			case "way17":
				destino = way18.transform.position; 
				punto = 18; break;
			case "way18":
				destino = way19.transform.position; 
				punto = 19; break;
			case "way19":
				destino = way20.transform.position; 
				punto = 20; break;
			case "way20":
				destino = way21.transform.position; 
				punto = 21; break;
			case "way21":
				destino = way22.transform.position; 
				punto = 22; break;
			case "way22":
				destino = way23.transform.position; 
				punto = 23; break;
			case "way23":
				destino = way24.transform.position; 
				punto = 24; break;
			case "way24":
				destino = way25.transform.position; 
				punto = 25; break;
			case "way25":
				destino = way26.transform.position; 
				punto = 26; break;			
			case "way26":
				destino = way27.transform.position; 
				punto = 27; break;
			case "way27":
				destino = way28.transform.position; 
				punto = 28; break;
			case "way28":
				destino = way29.transform.position; 
				punto = 29; break;
			case "way29":
				destino = way30.transform.position; 
				punto = 30; break;
			case "way30":
				destino = way31.transform.position; 
				// From way30 the car speeds up to 25 ahead of the fast section.
				moveSpeed = 25;
				punto = 31; break;
			case "way31":
				destino = way32.transform.position; 
				// way31 enters the loop section: speed 40, ground check off and rollover reset off
				// via invertido.
				moveSpeed = 40;
				vuelo = true;
				invertido = true;
				punto = 32; break;
			case "way32":
				destino = way33.transform.position; 
				punto = 33; break;
			case "way33":
				destino = way34.transform.position;
				punto = 34; break;
			case "way34":
				destino = way35.transform.position;
				punto = 35; break;
			case "way35":
				destino = way36.transform.position; 
				punto = 36; break;
			case "way36":
				destino = way37.transform.position;
				punto = 37; break;
			case "way37":
				destino = way38.transform.position; 
				moveSpeed = 25;
				// Leaving the loop, the speed is set at once to 25 instead of being lowered by 0.2
				// per frame.
				actualSpeed = moveSpeed;
				vuelo = false;
				invertido = false;
				punto = 38; break;
			case "way38":
				destino = way39.transform.position;
				// way38 brings the car back to its own base speed and clears both flags again.
				moveSpeed = moveSpeedOrigen;
				actualSpeed = moveSpeed;
				vuelo = false;
				invertido = false;
				punto = 39; break;
			case "way39": 
				destino = way40.transform.position; 
				punto = 40; break;
			case "way40":
				destino = way41.transform.position;
				punto = 41; break;
			case "way41":
				destino = way42.transform.position;
				punto = 42; break;
			case "way42":
				destino = way43.transform.position;
				punto = 43; break;
			case "way43":
				destino = way44.transform.position; 
				punto = 44; break;
			case "way44":
				destino = way45.transform.position; 
				punto = 45; break;
			case "way45":
				destino = way46.transform.position; 
				punto = 46; break;
			case "way46":
				destino = way47.transform.position;
				punto = 47; break;
			case "way47":
				destino = way48.transform.position;
				punto = 48; break;
			case "way48":
				destino = way49.transform.position;
				punto = 49; break;
			case "way49":
				destino = way50.transform.position; 
				// way49 to way57 repeat the pattern of way30 to way38 for the second fast section.
				moveSpeed = 25;
				punto = 50; break;
			case "way50":
				destino = way51.transform.position; 
				moveSpeed = 40;
				vuelo = true;
				invertido = true;
				punto = 51; break;
			case "way51":
				destino = way52.transform.position;
				punto = 52; break;
			case "way52":
				destino = way53.transform.position; 
				punto = 53; break;
			case "way53":
				destino = way54.transform.position;
				punto = 54; break;
			case "way54":
				destino = way55.transform.position;
				punto = 55; break;
			case "way55":
				destino = way56.transform.position;
				punto = 56; break;
			case "way56":
				destino = way57.transform.position; 
				moveSpeed = 25;
				actualSpeed = moveSpeed;
				vuelo = false;
				invertido = false;
				punto = 57; break;
			case "way57":
				destino = way58.transform.position; 
				moveSpeed = moveSpeedOrigen;
				actualSpeed = moveSpeed;
				vuelo = false;
				invertido = false;
				punto = 58; break;
			case "way58":
				destino = way59.transform.position;
				punto = 59; break;
			case "way59":
				destino = way60.transform.position;
				punto = 60; break;
			case "way60": 
				destino = way61.transform.position;
				punto = 61; break;
			case "way61":
				destino = way62.transform.position; 
				punto = 62; break;
			case "way62":
				destino = way63.transform.position; 
				punto = 63; break;			
			case "way63":
				destino = way64.transform.position;
				punto = 64; break;
			case "way64":
				destino = way65.transform.position;
				punto = 65; break;
			case "way65":
				destino = way66.transform.position;
				punto = 66; break;
			case "way66":
				destino = way67.transform.position;
				punto = 67; break;
			case "way67":
				destino = way68.transform.position;
				punto = 68; break;
			case "way68":
				destino = way69.transform.position;
				punto = 69; break;
			case "way69":
				destino = way70.transform.position;
				punto = 70; break;
			case "way70":
				destino = way71.transform.position;
				punto = 71; break;
			case "way71":
				destino = way72.transform.position;
				punto = 72; break;
			case "way72":
				destino = way73.transform.position;
				punto = 73; break;
			case "way73":
				destino = way74.transform.position;
				// way74 has no case of its own, so punto stays at 74; on a 74-point route that
				// equals totalPoints and Update starts braking.
				punto = 74; break;

			
			default:break;
		}
		// Entering triggerInferior respawns the car through reseteo.
		if(esto == "triggerInferior")
		reseteo();
		
		// Entering triggerLlegada sets d.rivalLlego.
		if(esto == "triggerLlegada")
			d.rivalLlego = true;
		
	}
	
	public virtual void Main () {
	}
}
