/*
 * Drives a computer-controlled car along a chain of named waypoint triggers, with wheel,
 * exhaust-flame and engine-sound effects. Start finds the waypoints, picks a body texture,
 * randomizes cruise speed and heading, and sets the first target. Update accelerates toward
 * moveSpeed, turns toward destino with a speed-scaled Slerp, shifts the transform forward and
 * animates wheels and flames. OnTriggerEnter advances punto and destino on each waypoint touched
 * and changes speed or flight flags on special stretches. reseteo puts the car back on an earlier
 * waypoint after a rollover or a fall trigger.
 */
using UnityEngine;

[System.Serializable]
public class wayPoints31 : MonoBehaviour {

	/// <summary>
	/// Four body textures; texturasCoche applies one of them, chosen by a number 1 to 4, to every
	/// mesh renderer under the carroceria child.
	/// </summary>
	public Texture2D  texturaF1;
	public Texture2D  texturaF2;
	public Texture2D  texturaF3;
	public Texture2D  texturaF4;
	/// <summary>
	/// Waypoint objects looked up by scene name in Start; the number in each name is the one
	/// OnTriggerEnter matches and reseteo maps from punto.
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
	/// Index of the waypoint being driven to, 1 to 74; only OnTriggerEnter advances it, and
	/// reaching totalPoints starts the final braking in Update.
	/// </summary>
	private int punto;
	/// <summary>
	/// World position the car steers toward, taken from a waypoint in Start, OnTriggerEnter and
	/// reseteo.
	/// </summary>
	private Vector3 destino;
	
	private float rotationSpeed;
	/// <summary>
	/// Cruise speed Update accelerates to; trigger stretches overwrite it, and moveSpeedOrigen
	/// keeps the randomized base value they restore.
	/// </summary>
	private float moveSpeed;
	
	private float moveSpeedOrigen;
	/// <summary>
	/// Speed applied to the transform each frame, in units per second; it chases moveSpeed in fixed
	/// per-frame steps.
	/// </summary>
	private float actualSpeed;
	/// <summary>
	/// Deceleration in units per second squared, used once the last waypoint is the target.
	/// </summary>
	private float frenada;
	/// <summary>
	/// Distance between the positions before and after this frame's move; it drives the wheel roll.
	/// </summary>
	private float distancia;
	private Vector3 estadoInicio;
	private Vector3 estadoFinal;
	private int totalPoints;
	/// <summary>
	/// Yaw at the end of the previous frame, compared with nrotacion to get the per-frame steering
	/// angle shown on the front wheels.
	/// </summary>
	private float rrotacion;
	private float nrotacion;
	private float rposVolante;
	/// <summary>
	/// Accumulated roll of the front wheels in degrees, written straight into their
	/// localEulerAngles.
	/// </summary>
	private float anguloRot;
	/// <summary>
	/// A quarter of the base cruise speed: the ceiling of the random speed bonus in Start and the
	/// lowest speed airborne braking goes down to.
	/// </summary>
	private float ayu;
	/// <summary>
	/// aereo is recomputed every frame by the ground ray; vuelo, set on flight stretches, skips
	/// that ray and snaps acceleration to moveSpeed; invertido, set on loop stretches, turns off
	/// the rollover reset.
	/// </summary>
	private bool aereo;
	private bool vuelo;
	private bool invertido;

	/// <summary>
	/// Set once the engine sound has been started, so audio.Play runs only a single time.
	/// </summary>
	private bool motor;

	/// <summary>
	/// The flames show while turboActivo is set and tiempoTurbo is past 1 second; past 2 seconds
	/// they hide and the flag clears.
	/// </summary>
	private bool turboActivo;
	private float tiempoTurbo;

	virtual public void Start () {

		// The four flame renderers start hidden; Update turns them on only in the turbo window.
		texturasCoche();
		turboActivo = false;
		tiempoTurbo = 9.0f;
		transform.Find("llama1").renderer.enabled = false;
		transform.Find("llama2").renderer.enabled = false;
		transform.Find("llama3").renderer.enabled = false;
		transform.Find("llama4").renderer.enabled = false;


		motor = false;

		// Looked up once, by exact name, for all 74 waypoints whichever course length is used.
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

		moveSpeed = 11.0f;


		// Levels below 20 stop after 27 waypoints at a base speed of 11; from level 20 on the full
		// 74-waypoint course runs at 12. The 11 assigned just before is always overwritten here.
		if (d.nivel < 20) {
			totalPoints = 27;
			moveSpeed = 11.0f;
		} else {

			totalPoints = 74;
			moveSpeed = 12.0f;
		}
		frenada = 8.0f;

		anguloRot = 0;


		destino = way01.transform.position;
		punto = 1;
		
	


		// Worked example: base 11 gives ayu 2.75, so moveSpeed lands between 11 and 13.75; base 12
		// gives ayu 3 and a range of 12 to 15.
		ayu = moveSpeed/4;
		moveSpeed += Random.Range((float)0,ayu);
		moveSpeedOrigen = moveSpeed;

		// Turn rate starts at speed divided by 8; Update recomputes it every frame from
		// actualSpeed.
		rotationSpeed = moveSpeed/8;

		// The integer overload of Random.Range excludes its maximum, so the start heading is
		// nudged by a whole number of degrees from -20 to 19.
		float  angulo = transform.rotation.eulerAngles.y + Random.Range(-20,20);
		Quaternion rot = transform.rotation;
		Vector3 eulerRotation = rot.eulerAngles;
		eulerRotation.y = angulo;
		rot.eulerAngles = eulerRotation;
		transform.rotation = rot;
		
		// Previous and current yaw start equal, so the first frame gives a steering angle of 0.
		nrotacion = transform.rotation.eulerAngles.y;
		
		rrotacion = nrotacion;
		
		rposVolante = 0;


		
		actualSpeed = 0;
		estadoInicio = transform.position;
		estadoFinal = transform.position;

	}
	
	//personalización coches
	virtual public void texturasCoche(){
		// Draws 1 to 4 (floor of a float between 1 and 4.99) and redraws until it differs from
		// d.coche, so when d.coche is itself 1 to 4 this car gets one of the other three textures.
		int oponente = d.coche;
		int temp = Mathf.FloorToInt(Random.Range(1,4.99f));
		while(oponente == temp){



			temp = Mathf.FloorToInt(Random.Range(1,4.99f));

		}

		// Sets the texture on the material of each MeshRenderer under carroceria, nested children
		// included.
		foreach(Renderer carroceria in transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer))){

			switch(temp){
			case 1: carroceria.material.mainTexture = texturaF1;
				break;
			case 2: carroceria.material.mainTexture = texturaF2;
				break;
			case 3: carroceria.material.mainTexture = texturaF3;
				break;
			case 4: carroceria.material.mainTexture = texturaF4;
				break;
			}
		}
		
		
	}
	
	virtual public void Update () {
		// Taken before moving so that its distance to estadoFinal is this frame's travel.
		estadoInicio = transform.position;
		// The flame timer advances every frame, even when the driving block below is skipped.
		tiempoTurbo += Time.deltaTime;

		// Acceleration, braking and turning run only while d.juego is below 2; the forward shift
		// further down runs in every state with whatever actualSpeed remains.
		if (d.juego < 2) {
			if(!motor){
				audio.Play();
				motor = true;
			}
			// Below cruise and before the last waypoint, speed rises 0.3 per frame, not per
			// second. tiempoTurbo is pinned to 1.0 here, so the later > 1.0 flame test fails while
			// accelerating and flames appear on the frame after it ends.
			if(actualSpeed < moveSpeed && punto < totalPoints){

				actualSpeed+=0.3f;
				turboActivo = true;
				tiempoTurbo = 1.0f;

				// On flight stretches the ramp is skipped and speed jumps straight to moveSpeed.
				if(vuelo)
					actualSpeed = moveSpeed;

			}

			// More than 0.4 over cruise, as after way09 lowers moveSpeed, speed drops 0.2 per
			// frame; since the 0.3 ramp ends below moveSpeed+0.3, the margin keeps the two steps
			// from alternating.
			if(actualSpeed > moveSpeed+0.4f){
				if(punto < totalPoints)
					actualSpeed -= 0.2f;
			}
			// With the last waypoint as target, speed falls by frenada per second, e.g. 12 to 0 in
			// 1.5 s; on reaching zero the engine sound stops and the flames hide.
			if(punto == totalPoints) {
				actualSpeed -= frenada*Time.deltaTime;
				if (actualSpeed < 0){
					actualSpeed = 0;
					audio.Stop();
					transform.Find("llama1").renderer.enabled = false;
					transform.Find("llama2").renderer.enabled = false;
					transform.Find("llama3").renderer.enabled = false;
					transform.Find("llama4").renderer.enabled = false;
				}
			}

			
			// Turn rate scales with current speed: at 12 units/s and a 0.02 s frame, step is 0.03,
			// so each frame closes 3% of the angle to destino.
			rotationSpeed = actualSpeed / 8.0f;
			float step = rotationSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Slerp( transform.rotation,Quaternion.LookRotation(destino - transform.position), step );
			

			


		}

		RaycastHit hit = new RaycastHit();
		aereo = false;
		// The ray starts at the body and reaches 1.1 units down; it is skipped on flight
		// stretches, so those never count as airborne.
		if(!vuelo && !Physics.Raycast(transform.Find("carroceria").transform.position,-Vector3.up ,out hit,1.1f)){
			// Airborne cancels the turbo flag and bleeds 0.4 per frame down to ayu, e.g. 13 with
			// ayu 2.75 goes 12.6, 12.2 and so on.
			aereo = true;
			turboActivo = false;
			if(actualSpeed > ayu){
					actualSpeed -= 0.4f;
				if(actualSpeed < ayu)
					actualSpeed = ayu;
			}

		}
		// Movement is a direct transform shift along the car's facing, not a physics force.
		transform.position += transform.forward*actualSpeed*Time.deltaTime;
		Vector3 theAngles = transform.FindChild("rueda1").transform.localEulerAngles;
		float zetas= 0;
		nrotacion = transform.rotation.eulerAngles.y;
		// Steer angle is this frame's yaw change rounded to two decimals times 20: a 0.5° turn
		// gives 10°, a 1.5° turn gives 30°, which counts as sharp and is clamped to 20 below.
		theAngles.y = Mathf.Round((nrotacion+zetas-rrotacion)*100)/100;
		theAngles.y = theAngles.y*20;

		// A sharp turn resets tiempoTurbo to 0, so with no further sharp turn, acceleration or
		// airborne frame the flames show from 1 to 2 seconds later.
		if(theAngles.y > 20 || theAngles.y < -20){
			turboActivo = true;
			tiempoTurbo = 0.0f;
		}

		if(turboActivo && tiempoTurbo > 1.0f){
			transform.Find("llama1").renderer.enabled = true;
			transform.Find("llama2").renderer.enabled = true;
			transform.Find("llama3").renderer.enabled = true;
			transform.Find("llama4").renderer.enabled = true;
		}
		if(turboActivo && tiempoTurbo > 2.0f){
			transform.Find("llama1").renderer.enabled = false;
			transform.Find("llama2").renderer.enabled = false;
			transform.Find("llama3").renderer.enabled = false;
			transform.Find("llama4").renderer.enabled = false;
			turboActivo = false;
		}


		// Clamping comes after the turbo test, so the unclamped angle decides it.
		if(theAngles.y > 20)theAngles.y = 20;
		if(theAngles.y < -20)theAngles.y = -20;

		
		theAngles.z = 0;
		transform.FindChild("rueda1").transform.localEulerAngles=theAngles;
		transform.FindChild("rueda2").transform.localEulerAngles=theAngles;

		estadoFinal = transform.position;
		distancia = Vector3.Distance(estadoInicio,estadoFinal);
		
		// Rear-wheel roll is distance × 2 × degrees per radian, the turn of a wheel of radius 0.5
		// over that distance; 0.1 units gives about 11.5°.
		Vector3 rangle= Vector3.right*(2 * distancia * 57.29578f);
		
		transform.FindChild("rueda3").transform.Rotate(rangle);
		transform.FindChild("rueda4").transform.Rotate(rangle);

		// The same roll accumulates for the front wheels, which get an absolute angle combining
		// roll and steer; 360 is subtracted once when the sum passes it.
		anguloRot += rangle.x;

		if(anguloRot > 360)
			anguloRot -=360;

		theAngles = new Vector3(anguloRot,theAngles.y,0);

		transform.FindChild("rueda1").transform.localEulerAngles=theAngles;
		transform.FindChild("rueda2").transform.localEulerAngles=theAngles;

		// Engine pitch rises to 1.4 while airborne and returns to 1.0 on the ground.
		if(aereo)
			audio.pitch = 1.4f;
		else
			audio.pitch = 1.0f;

		// Outside loop stretches, a roll between 80° and 280° counts as overturned: speed is
		// zeroed and reseteo puts the car back on a waypoint.
		if(!invertido){
		if(transform.localEulerAngles.z > 80)
			if(transform.localEulerAngles.z < 280){
				actualSpeed = 0;
				theAngles.y = 0;
				reseteo();
			}
		}


		// Storing this frame's yaw makes the next steer angle a per-frame difference.
		rrotacion = nrotacion;
		estadoInicio = transform.position;
	



	}
	
	/// <summary>
	/// Teleports the car to an earlier waypoint chosen from punto, taking its position and
	/// rotation, making it the new destino and zeroing the rigidbody's velocities; punto, speeds
	/// and the flight flags stay as they were.
	/// </summary>
	virtual public void reseteo(){
		
		Transform way = null;
		
		// Mostly maps punto n to way(n-2), one before the waypoint last passed; 1 to 3 go to
		// way01, loop targets 32 to 37 and 51 to 56 return to way30 and way49 before each loop,
		// and 38 to 39 and 57 to 58 to way37 and way56. Every value 1 to 74 that punto can hold
		// has a case.
		switch(punto){
		case 1: way = way01.transform;
			break;
		case 2: way = way01.transform;
			break;
		case 3: way = way01.transform;
			break;
		case 4: way = way02.transform;
			break;
		case 5: way = way03.transform;
			break;
		case 6: way = way04.transform;
			break;
		case 7: way = way05.transform;
			break;
		case 8: way = way06.transform;
			break;
		case 9: way = way07.transform;
			break;
		case 10: way = way08.transform;
			break;
		case 11: way = way09.transform;
			break;
		case 12: way = way10.transform;
			break;
		case 13: way = way11.transform;
			break;
		case 14: way = way12.transform;
			break;
		case 15: way = way13.transform;
			break;
		case 16: way = way14.transform;
			break;
		case 17: way = way15.transform;
			break;
		case 18: way = way16.transform;
			break;
		case 19: way = way17.transform;
			break;
		case 20: way = way18.transform;
			break;
		case 21: way = way19.transform;
			break;
		case 22: way = way20.transform;
			break;
		case 23: way = way21.transform;
			break;
		case 24: way = way22.transform;
			break;
		case 25: way = way23.transform;
			break;
		case 26: way = way24.transform;
			break;
		case 27: way = way25.transform;
			break;
		case 28: way = way26.transform;
			break;
		case 29: way = way27.transform;
			break;
		case 30: way = way28.transform;
			break;
		case 31: way = way29.transform;
			break;
		case 32: way = way30.transform;
			break;
		case 33: way = way30.transform;
			break;
		case 34: way = way30.transform;
			break;
		case 35: way = way30.transform;
			break;
		case 36: way = way30.transform;
			break;
		case 37: way = way30.transform;
			break;
		case 38: way = way37.transform;
			break;
		case 39: way = way37.transform;
			break;
		case 40: way = way38.transform;
			break;
		case 41: way = way39.transform;
			break;
		case 42: way = way40.transform;
			break;
		case 43: way = way41.transform;
			break;
		case 44: way = way42.transform;
			break;
		case 45: way = way43.transform;
			break;
		case 46: way = way44.transform;
			break;
		case 47: way = way45.transform;
			break;
		case 48: way = way46.transform;
			break;
		case 49: way = way47.transform;
			break;
		case 50: way = way48.transform;
			break;
		case 51: way = way49.transform;
			break;
		case 52: way = way49.transform;
			break;
		case 53: way = way49.transform;
			break;
		case 54: way = way49.transform;
			break;
		case 55: way = way49.transform;
			break;
		case 56: way = way49.transform;
			break;
		case 57: way = way56.transform;
			break;
		case 58: way = way56.transform;
			break;
		case 59: way = way57.transform;
			break;
		case 60: way = way58.transform;
			break;
		case 61: way = way59.transform;
			break;
		case 62: way = way60.transform;
			break;
		case 63: way = way61.transform;
			break;
		case 64: way = way62.transform;
			break;
		case 65: way = way63.transform;
			break;
		case 66: way = way64.transform;
			break;
		case 67: way = way65.transform;
			break;
		case 68: way = way66.transform;
			break;
		case 69: way = way67.transform;
			break;
		case 70: way = way68.transform;
			break;
		case 71: way = way69.transform;
			break;
		case 72: way = way70.transform;
			break;
		case 73: way = way71.transform;
			break;
		case 74: way = way72.transform;
			break;

			
			
		}
		
		
		destino = way.position;
		transform.position = destino;
		transform.rotation= way.rotation;
		// Clearing both velocities stops motion the rigidbody had gathered from carrying on after
		// the teleport.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	virtual public void OnTriggerEnter(Collider disparador){
		string nombre = null;
		
		nombre = disparador.gameObject.name;
		
		// Waypoints are matched by object name: touching wayNN sets destino to way(NN+1) and punto
		// to NN+1, so the name alone decides progress, not the order reached.
		switch(nombre){
		case "way01": destino = way02.transform.position;
			punto = 2;
			break;
		case "way02": destino = way03.transform.position;
			punto = 3;
			break;
		case "way03": destino = way04.transform.position;
			punto = 4;
			break;
		case "way04": destino = way05.transform.position;
			punto = 5;
			break;
		case "way05": destino = way06.transform.position;
			punto = 6;
			break;

		case "way06": destino = way07.transform.position;
			punto = 7;
			break;

		case "way07": destino = way08.transform.position;
			punto = 8;
			break;

		// way08 to way09 is a flight stretch: cruise 18 with the ground ray off, back to the base
		// speed at way09.
		case "way08": destino = way09.transform.position;
			moveSpeed = 18;
			vuelo = true;
			punto = 9;
			break;

		case "way09": destino = way10.transform.position;
			moveSpeed = moveSpeedOrigen;
			vuelo = false;
			punto = 10;
			break;
		case "way10": destino = way11.transform.position;
			punto = 11;
			break;
		case "way11": destino = way12.transform.position;
			punto = 12;
			break;
		case "way12": destino = way13.transform.position;
			punto = 13;
			break;

		case "way13": destino = way14.transform.position;
			punto = 14;
			break;

		case "way14": destino = way15.transform.position;
			punto = 15;
			break;

		case "way15": destino = way16.transform.position;
			punto = 16;
			break;

		case "way16": destino = way17.transform.position;
			punto = 17;
			break;

		case "way17": destino = way18.transform.position;
			punto = 18;
			break;

		case "way18": destino = way19.transform.position;
			punto = 19;
			break;

		case "way19": destino = way20.transform.position;
			punto = 20;
			break;

		case "way20": destino = way21.transform.position;
			punto = 21;
			break;

		case "way21": destino = way22.transform.position;
			punto = 22;
			break;

		case "way22": destino = way23.transform.position;
			punto = 23;
			break;

		case "way23": destino = way24.transform.position;
			punto = 24;
			break;

		case "way24": destino = way25.transform.position;
			punto = 25;
			break;

		case "way25": destino = way26.transform.position;
			punto = 26;
			break;

		// On the short course totalPoints is 27, so touching way26 makes punto reach it and Update
		// starts braking; on the full course that happens at way73.
		case "way26": destino = way27.transform.position;
			punto = 27;
			break;

		case "way27": destino = way28.transform.position;
			punto = 28;
			break;

		case "way28": destino = way29.transform.position;
			punto = 29;
			break;

		case "way29": destino = way30.transform.position;
			punto = 30;
			break;

		// way30 to way38 is a loop: 25 on the approach, 40 with vuelo and invertido inside, then
		// way37 sets 25 and way38 the base speed, both writing actualSpeed directly so no gradual
		// slowdown follows.
		case "way30": destino = way31.transform.position;
			moveSpeed = 25;
			punto = 31;
			break;

		case "way31": destino = way32.transform.position;
			moveSpeed = 40;
			vuelo = true;
			invertido = true;
			punto = 32;
			break;

		case "way32": destino = way33.transform.position;
			punto = 33;
			break;

		case "way33": destino = way34.transform.position;
			punto = 34;
			break;

		case "way34": destino = way35.transform.position;
			punto = 35;
			break;

		case "way35": destino = way36.transform.position;
			punto = 36;
			break;

		case "way36": destino = way37.transform.position;
			punto = 37;
			break;

		case "way37": destino = way38.transform.position;
			moveSpeed = 25;
			actualSpeed = moveSpeed;
			vuelo = false;
			invertido = false;
			punto = 38;
			break;

		case "way38": destino = way39.transform.position;
			moveSpeed = moveSpeedOrigen;
			actualSpeed = moveSpeed;
			vuelo = false;
			invertido = false;
			punto = 39;
			break;

		case "way39": destino = way40.transform.position;
			punto = 40;
			break;

		case "way40": destino = way41.transform.position;
			punto = 41;
			break;

		case "way41": destino = way42.transform.position;
			punto = 42;
			break;

		case "way42": destino = way43.transform.position;
			punto = 43;
			break;

		case "way43": destino = way44.transform.position;
			punto = 44;
			break;

		case "way44": destino = way45.transform.position;
			punto = 45;
			break;

		case "way45": destino = way46.transform.position;
			punto = 46;
			break;
		case "way46": destino = way47.transform.position;
			punto = 47;
			break;
		case "way47": destino = way48.transform.position;
			punto = 48;
			break;
		case "way48": destino = way49.transform.position;
			punto = 49;
			break;

		// way49 to way57 repeats the loop pattern of way30 to way38 with the same speeds and
		// flags.
		case "way49": destino = way50.transform.position;
			moveSpeed = 25;
			punto = 50;
			break;

		case "way50": destino = way51.transform.position;
			moveSpeed = 40;
			vuelo = true;
			invertido = true;
			punto = 51;
			break;

		case "way51": destino = way52.transform.position;
			punto = 52;
			break;

		case "way52": destino = way53.transform.position;
			punto = 53;
			break;

		case "way53": destino = way54.transform.position;
			punto = 54;
			break;

		case "way54": destino = way55.transform.position;
			punto = 55;
			break;

		case "way55": destino = way56.transform.position;
			punto = 56;
			break;

		case "way56": destino = way57.transform.position;
			moveSpeed = 25;
			actualSpeed = moveSpeed;
			vuelo = false;
			invertido = false;
			punto = 57;
			break;

		case "way57": destino = way58.transform.position;
			moveSpeed = moveSpeedOrigen;
			actualSpeed = moveSpeed;
			vuelo = false;
			invertido = false;
			punto = 58;
			break;

		case "way58": destino = way59.transform.position;
			punto = 59;
			break;

		case "way59": destino = way60.transform.position;
			punto = 60;
			break;

		case "way60": destino = way61.transform.position;
			punto = 61;
			break;

		case "way61": destino = way62.transform.position;
			punto = 62;
			break;

		case "way62": destino = way63.transform.position;
			punto = 63;
			break;

		case "way63": destino = way64.transform.position;
			punto = 64;
			break;

		case "way64": destino = way65.transform.position;
			punto = 65;
			break;

		case "way65": destino = way66.transform.position;
			punto = 66;
			break;

		case "way66": destino = way67.transform.position;
			punto = 67;
			break;

		case "way67": destino = way68.transform.position;
			punto = 68;
			break;

		case "way68": destino = way69.transform.position;
			punto = 69;
			break;

		case "way69": destino = way70.transform.position;
			punto = 70;
			break;

		case "way70": destino = way71.transform.position;
			punto = 71;
			break;

		case "way71": destino = way72.transform.position;
			punto = 72;
			break;

		case "way72": destino = way73.transform.position;
			punto = 73;
			break;

		case "way73": destino = way74.transform.position;
			punto = 74;
			break;
		}
		// Checked outside the switch: triggerInferior sends the car back through reseteo, and
		// triggerLlegada sets d.rivalLlego.
		if(nombre == "triggerInferior")
			reseteo();
		if(nombre == "triggerLlegada")
			d.rivalLlego = true;
	}
	
	public void Main(){}
}
