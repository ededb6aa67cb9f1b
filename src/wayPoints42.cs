/*
 * Drives a car around a circuit of 97 named waypoints by itself, visiting them in order and
 * counting passes of triggerSalida against a target of one or two. Start caches every waypoint and
 * adds random variation to the car's cruising speed, heading and body texture. It also sinks the
 * topesLlegada object out of the way. Each frame, Update moves actualSpeed toward moveSpeed, turns
 * the car toward destino and pushes it along its forward axis, then animates the wheels, flames
 * and engine pitch and respawns the car if it has rolled over. OnTriggerEnter advances destino and
 * punto as each waypoint trigger is entered and switches speed, gravity and the rollover check on
 * for jump and loop sections. reseteo is the shared respawn step, called from the rollover check
 * and from the triggerInferior trigger.
 */
using UnityEngine;
using System;

[System.Serializable]
public class wayPoints42 : MonoBehaviour {
	
	/// <summary>
	/// Four body textures; texturasCoche applies one of them to every MeshRenderer under
	/// carroceria.
	/// </summary>
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;

	/// <summary>
	/// Cached in Start by exact scene name and read through the switch statements in reseteo and
	/// OnTriggerEnter. Adding a waypoint therefore needs a field, a Find call, a reseteo case and a
	/// trigger case.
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
	private GameObject way75;
	private GameObject way76;
	private GameObject way77;
	private GameObject way78;
	private GameObject way79;
	private GameObject way80;
	private GameObject way81;
	private GameObject way82;
	private GameObject way83;
	private GameObject way84;
	private GameObject way85;
	private GameObject way86;
	private GameObject way87;
	private GameObject way88;
	private GameObject way89;
	private GameObject way90;
	private GameObject way91;
	private GameObject way92;
	private GameObject way93;
	private GameObject way94;
	private GameObject way95;
	private GameObject way96;
	private GameObject way97;

	/// <summary>
	/// Number of the waypoint the car is driving toward, set only to values from 1 to 97. Update
	/// brakes once it reaches totalPoints, and reseteo picks the respawn point from it.
	/// </summary>
	private int punto;
	private Vector3 destino;
	private float rotationSpeed;
	/// <summary>
	/// Target speed that actualSpeed is eased toward. Trigger sections overwrite it with fixed
	/// values and later restore moveSpeedOrigen.
	/// </summary>
	private float moveSpeed;
	/// <summary>
	/// This car's randomized cruising speed, kept so that OnTriggerEnter can restore it after each
	/// special section.
	/// </summary>
	private float moveSpeedOrigen;
	private float actualSpeed;
	/// <summary>
	/// Deceleration in units per second squared, applied only after the final waypoint.
	/// </summary>
	private float frenada;
	private float distancia;
	private Vector3 estadoInicio;
	private Vector3 estadoFinal;
	private int totalPoints;
	/// <summary>
	/// Yaw from the previous frame; Update compares it with nrotacion to derive the front-wheel
	/// steering angle.
	/// </summary>
	private float rrotacion;
	private float nrotacion;
	private float rposVolante;
	/// <summary>
	/// Accumulated rolling angle of the front wheels in degrees, wrapped back by 360 once it passes
	/// 360.
	/// </summary>
	private float anguloRot;
	/// <summary>
	/// A quarter of the base speed, fixed at 15.5 / 4 = 3.875. It caps the random speed bonus and
	/// is also the floor speed while airborne.
	/// </summary>
	private float ayu;
	private bool aereo;
	/// <summary>
	/// While true, the ground raycast is skipped and acceleration jumps straight to moveSpeed.
	/// OnTriggerEnter sets it for jump and loop sections.
	/// </summary>
	private bool vuelo;
	/// <summary>
	/// While true, the rollover check in Update is skipped, so the car can be upside down inside
	/// loops without being respawned.
	/// </summary>
	private bool invertido;
	private int vuelta;
	private int totalVueltas;
	/// <summary>
	/// Seconds since the last counted pass of triggerSalida; passes within 30 seconds of the last
	/// counted one are ignored.
	/// </summary>
	private float triggerTime;
	private bool motor;
	private bool turboActivo;
	/// <summary>
	/// Seconds since the turbo flames were last armed. Flames show while it is between 1 and 2. It
	/// starts at 9 so no flames appear before anything arms them.
	/// </summary>
	private float tiempoTurbo;
	  
	// Use this for initialization
	public virtual void Start () {
		
		vuelta = 0;
		// Moves the shared topesLlegada object 1000 units down. The way83 trigger lifts it back to
		// y = 0 on the last lap.
		int parte = -1000; 
		Vector3 team = GameObject.Find("topesLlegada").transform.position;
		team.y = parte;
		GameObject.Find("topesLlegada").transform.position = team;
		
		triggerTime=0;
		turboActivo=false;
		tiempoTurbo=9;
		// The four flame renderers start hidden; only the turbo timer in Update shows them.
		transform.Find("llama1").renderer.enabled=false;
		transform.Find("llama2").renderer.enabled=false;
		transform.Find("llama3").renderer.enabled=false;
		transform.Find("llama4").renderer.enabled=false;
		
		// Runs before the speed setup; it depends only on d.coche and the inspector textures.
		texturasCoche();
		
		motor = false;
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
		way75 = GameObject.Find("way75");
		way76 = GameObject.Find("way76");
		way77 = GameObject.Find("way77");
		way78 = GameObject.Find("way78");
		way79 = GameObject.Find("way79");
		way80 = GameObject.Find("way80");
		way81 = GameObject.Find("way81");
		way82 = GameObject.Find("way82");
		way83 = GameObject.Find("way83");
		way84 = GameObject.Find("way84");
		way85 = GameObject.Find("way85");
		way86 = GameObject.Find("way86");
		way87 = GameObject.Find("way87");
		way88 = GameObject.Find("way88");
		way89 = GameObject.Find("way89");
		way90 = GameObject.Find("way90");
		way91 = GameObject.Find("way91");
		way92 = GameObject.Find("way92");
		way93 = GameObject.Find("way93");
		way94 = GameObject.Find("way94");
		way95 = GameObject.Find("way95");
		way96 = GameObject.Find("way96");
		way97 = GameObject.Find("way97");
		
		moveSpeed = 15.5f;
		frenada=9f;
		anguloRot = 0; 
		invertido=false;
		
		// The car starts out heading for way01. Update starts braking once punto reaches
		// totalPoints (96), which happens only after way95 sends the car on toward way96.
		destino = way01.transform.position;
		punto = 1;
		totalPoints = 96;
		// totalVueltas is the number of counted triggerSalida passes needed; OnTriggerEnter
		// compares vuelta against it at way83, way95, way96 and triggerSalida.
		if(d.nivel==34) totalVueltas=1; 
		else totalVueltas=2;
		
		// ayu is taken from the base 15.5 before the bonus, so moveSpeed ends up between 15.5 and
		// 19.375. rotationSpeed starts at an eighth of that, but Update recomputes it every frame.
		ayu = moveSpeed/4;
		moveSpeed += UnityEngine.Random.Range(0,ayu); 
		moveSpeedOrigen = moveSpeed;
		
		rotationSpeed = moveSpeed/8;
		
		// Random.Range with two int arguments excludes its maximum, so the heading is nudged by a
		// whole number of degrees from -15 to 14.
		float yAngle = transform.rotation.eulerAngles.y + UnityEngine.Random.Range(-15,15);
		Quaternion temp = transform.rotation;
		Vector3 v3 = temp.eulerAngles;
		v3.y = yAngle;
		temp.eulerAngles = v3;
		transform.rotation = temp;
		nrotacion = transform.rotation.eulerAngles.y;
		
		// Seeding rrotacion with the current yaw makes the first frame's steering difference zero.
		rrotacion = nrotacion;
		rposVolante = 0;
		actualSpeed = 0;
		aereo = false;
		estadoInicio = transform.position;
		estadoFinal = transform.position;
	}
	
	public virtual void texturasCoche(){
		// Picks a texture index from 1 to 4 that differs from d.coche. Flooring a float from [1,
		// 4.99] gives 1 to 4, and the loop rerolls while the value equals d.coche. If d.coche is
		// outside 1 to 4, the first roll is kept.
		int i = d.coche;
		int aa = Mathf.FloorToInt(UnityEngine.Random.Range(1,4.99f));
		while(i==aa){
			aa = Mathf.FloorToInt(UnityEngine.Random.Range(1,4.99f));
		}

		Component[] mr = transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer));
		// All renderers receive the same index aa; the n = aa copy only feeds the if chain.
		foreach (Renderer r in mr){
			int n = aa;
			if(n==1){
				r.material.mainTexture = texturaF1;
			}else if(n==2){
				r.material.mainTexture = texturaF2;
			}else if(n==3){
				r.material.mainTexture = texturaF3;
			}else if(n==4){
				r.material.mainTexture = texturaF4;
			}
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Each frame runs in this order: throttle and steering (only while d.juego is below 2),
		// air check, movement, steering angle and flames, wheel spin, engine pitch, rollover
		// check. Movement at the end of the air check applies even when the throttle block is
		// skipped.
		Vector3 angle = new Vector3(0,0,0);
		Vector3 steer = new Vector3(0,0,0);
		// Position before moving, compared later with estadoFinal to spin the wheels by the
		// distance travelled this frame.
		estadoInicio = transform.position;
		triggerTime += Time.deltaTime;
		tiempoTurbo += Time.deltaTime;
		if(d.juego < 2){
			// The engine sound starts once, on the first frame the throttle block runs.
			if(!motor){
				audio.Play();
				motor = true;
			}
			// Accelerating adds 0.3 per frame and re-arms the flame timer at 1 on every such
			// frame. Because the timer is reset before the flame check, the flames light only once
			// acceleration stops, for about one second. For example, going from 15.5 to 35 after
			// way29 takes about 65 frames.
			if(actualSpeed < moveSpeed){
				if(punto < totalPoints){
					actualSpeed += 0.3f;
					turboActivo = true;
					tiempoTurbo = 1;
					// During jump and loop sections the speed snaps to the target instead of
					// ramping up.
					if(vuelo){
						actualSpeed = moveSpeed;
					}
				}
			}
			// Above the target plus a 0.4 dead band, the speed drops by 0.2 per frame. Speeds
			// between moveSpeed and moveSpeed + 0.4 are left alone.
			if(actualSpeed > (moveSpeed+0.4f)){
				if(punto < totalPoints){
					actualSpeed -= 0.2f;
				}
			}
			// After the last waypoint the car coasts to a stop: from 15.5 at 9 units/s² it takes
			// about 1.7 seconds. At zero it also silences the engine and hides the flames.
			if(punto >= totalPoints){
				actualSpeed -= frenada*Time.deltaTime;
				if(actualSpeed < 0){
					actualSpeed = 0;
					audio.Stop();
					transform.Find("llama1").renderer.enabled = false;
					transform.Find("llama2").renderer.enabled = false;
					transform.Find("llama3").renderer.enabled = false;
					transform.Find("llama4").renderer.enabled = false;
				}
			}
			// Turning rate scales with speed, so a stopped car does not turn. At 16 units/s, step
			// is 2 * deltaTime, about 0.033 of the remaining angle per frame at 60 fps.
			rotationSpeed = actualSpeed/8;
			float step = rotationSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), step); 
		}
		
		RaycastHit hit = new RaycastHit();
		
		aereo = false;

		// Looks for ground within 1.1 units below carroceria. Finding none outside a vuelo section
		// marks the car airborne, cancels the flames and bleeds 0.4 speed per frame, down to no
		// less than ayu.
		if(!vuelo && !Physics.Raycast(transform.Find("carroceria").transform.position, -Vector3.up, out hit, 1.1f)){
			aereo = true;
			turboActivo = false;
			if(actualSpeed > ayu){
				actualSpeed -= 0.4f;
				if(actualSpeed < ayu){
					actualSpeed = ayu;
				}
			}
		}
		
		// The car is moved by setting its transform directly along its own forward axis rather
		// than through the rigidbody.
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;
		
		steer = transform.FindChild("rueda1").transform.localEulerAngles;
		float rposicionReal = 0;
		// Yaw change since last frame, rounded to hundredths and scaled by 20, becomes the
		// steering angle. For example, 90.30 minus 90.00 gives 0.3 * 20 = 6 degrees. Across the
		// 0/360 wrap the difference is near ±360, so the angle lands far outside ±20.
		nrotacion = transform.rotation.eulerAngles.y;
		steer.y = (Mathf.Round((nrotacion + rposicionReal - rrotacion)*100))/100;
		steer.y = steer.y*20;
		// A turn of more than 1 degree in one frame (scaled past ±20) arms the flame timer at 0,
		// so the flames appear one to two seconds later.
		if(steer.y > 20){
			turboActivo = true;
			tiempoTurbo = 0;
		}else if (steer.y < -20){ 
			turboActivo = true;
			tiempoTurbo = 0;
		}
		// Flames are visible only while the timer is past 1; the next block hides them past 2 and
		// disarms the timer.
		if(turboActivo&&tiempoTurbo > 1){
			transform.Find("llama1").renderer.enabled = true;
			transform.Find("llama2").renderer.enabled = true;
			transform.Find("llama3").renderer.enabled = true;
			transform.Find("llama4").renderer.enabled = true;
		}
		if(turboActivo&&tiempoTurbo > 2){
			transform.Find("llama1").renderer.enabled = false;
			transform.Find("llama2").renderer.enabled = false;
			transform.Find("llama3").renderer.enabled = false;
			transform.Find("llama4").renderer.enabled = false;
			turboActivo = false;
		}
		// Wheels are drawn at no more than 20 degrees of steer, whatever the measured yaw change.
		if(steer.y > 20){
			steer.y = 20;
		}else if (steer.y < -20){
			steer.y = -20;
		}
		steer.z = 0;
		transform.FindChild("rueda1").transform.localEulerAngles = steer;
		transform.FindChild("rueda2").transform.localEulerAngles = steer;
		
		estadoFinal = transform.position;
		
		// Wheel spin uses the distance travelled this frame. 2 * distance radians, converted to
		// degrees by 57.29578, equals rolling a wheel of radius 0.5.
		distancia = Vector3.Distance(estadoInicio, estadoFinal);
		angle = Vector3.right * (2*distancia*57.29578f);

		transform.FindChild("rueda3").transform.Rotate(angle);
		transform.FindChild("rueda4").transform.Rotate(angle);
		anguloRot += angle.x;
		if(anguloRot > 360) anguloRot -= 360 ;
		// The front wheels get the accumulated roll as x and the clamped steer as y in a single
		// localEulerAngles write. The rear wheels were rotated incrementally above.
		steer = new Vector3(anguloRot,steer.y,0);
		transform.FindChild("rueda1").transform.localEulerAngles = steer;
		transform.FindChild("rueda2").transform.localEulerAngles = steer;
		
		
		// Engine pitch rises while the raycast finds no ground.
		if(aereo) audio.pitch = 1.4f;
		else audio.pitch = 1;
		if(!invertido){
			// A z angle strictly between 80 and 280 means the car is rolled more than 80 degrees
			// either way. For example, z = 90 respawns the car, while z = 300 (a 60-degree lean)
			// does not.
			if(transform.localEulerAngles.z > 80){
				if(transform.localEulerAngles.z < 280){
					actualSpeed = 0;
					steer.y = 0;
					reseteo();
				}
			}
		}
		// Stores this frame's yaw for the next frame's steering difference.
		rrotacion = nrotacion;
		estadoInicio = transform.position;
	}
	
	public virtual void reseteo(){
		// Respawns the car at a waypoint chosen from punto. It sets destino to that waypoint,
		// copies its position and rotation, and zeroes the rigidbody's velocities. punto, vuelo,
		// invertido, moveSpeed and useGravity are left as they were.
		Transform destinoFinal = null;
		// Most cases go back two waypoints; for example, punto 10 respawns at way08. Points inside
		// the loop stretches fall back to the waypoint before the stretch (31 to 38 go to way29,
		// 71 to 77 to way69, 89 to 94 to way87). Points 1, 2 and 95 to 97 use way94. Every value
		// punto can take has a case.
		switch(punto){
			case 1:
				destinoFinal = way94.transform;
				break;
			case 2:
				destinoFinal = way94.transform;
				break;
			case 3:
				destinoFinal = way01.transform;
				break;
			case 4:
				destinoFinal = way02.transform;
				break;
			case 5:
				destinoFinal = way03.transform;
				break;
			case 6:
				destinoFinal = way04.transform;
				break;
			case 7:
				destinoFinal = way05.transform;
				break;
			case 8:
				destinoFinal = way06.transform;
				break;
			case 9:
				destinoFinal = way07.transform;
				break;
			case 10:
				destinoFinal = way08.transform;
				break;
			case 11:
				destinoFinal = way09.transform;
				break;
			case 12:
				destinoFinal = way10.transform;
				break;
			case 13:
				destinoFinal = way11.transform;
				break;
			case 14:
				destinoFinal = way12.transform;
				break;
			case 15:
				destinoFinal = way13.transform;
				break;
			case 16:
				destinoFinal = way14.transform;
				break;
			case 17:
				destinoFinal = way15.transform;
				break;
			case 18:
				destinoFinal = way16.transform;
				break;
			case 19:
				destinoFinal = way17.transform;
				break;
			case 20:
				destinoFinal = way18.transform;
				break;
			case 21:
				destinoFinal = way19.transform;
				break;
			case 22:
				destinoFinal = way20.transform;
				break;
			case 23:
				destinoFinal = way21.transform;
				break;
			case 24:
				destinoFinal = way22.transform;
				break;
			case 25:
				destinoFinal = way23.transform;
				break;
			case 26:
				destinoFinal = way24.transform;
				break;
			case 27:
				destinoFinal = way25.transform;
				break;
			case 28:
				destinoFinal = way26.transform;
				break;
			case 29:
				destinoFinal = way27.transform;
				break;
			case 30:
				destinoFinal = way28.transform;
				break;
			case 31:
				destinoFinal = way29.transform;
				break;
			case 32:
				destinoFinal = way29.transform;
				break;
			case 33:
				destinoFinal = way29.transform;
				break;
			case 34:
				destinoFinal = way29.transform;
				break;
			case 35:
				destinoFinal = way29.transform;
				break;
			case 36:
				destinoFinal = way29.transform;
				break;
			case 37:
				destinoFinal = way29.transform;
				break;
			case 38:
				destinoFinal = way29.transform;
				break;
			case 39:
				destinoFinal = way38.transform;
				break;
			case 40:
				destinoFinal = way38.transform;
				break;
			case 41:
				destinoFinal = way39.transform;
				break;
			case 42:
				destinoFinal = way40.transform;
				break;
			case 43:
				destinoFinal = way41.transform;
				break;
			case 44:
				destinoFinal = way42.transform;
				break;
			case 45:
				destinoFinal = way43.transform;
				break;
			case 46:
				destinoFinal = way44.transform;
				break;
			case 47:
				destinoFinal = way45.transform;
				break;
			case 48:
				destinoFinal = way46.transform;
				break;
			case 49:
				destinoFinal = way47.transform;
				break;
			case 50:
				destinoFinal = way48.transform;
				break;
			case 51:
				destinoFinal = way49.transform;
				break;
			case 52:
				destinoFinal = way50.transform;
				break;
			case 53:
				destinoFinal = way51.transform;
				break;
			case 54:
				destinoFinal = way52.transform;
				break;
			case 55:
				destinoFinal = way53.transform;
				break;
			case 56:
				destinoFinal = way54.transform;
				break;
			case 57:
				destinoFinal = way55.transform;
				break;
			case 58:
				destinoFinal = way56.transform;
				break;
			case 59:
				destinoFinal = way57.transform;
				break;
			case 60:
				destinoFinal = way58.transform;
				break;
			case 61:
				destinoFinal = way59.transform;
				break;
			case 62:
				destinoFinal = way60.transform;
				break;
			case 63:
				destinoFinal = way61.transform;
				break;
			case 64:
				destinoFinal = way62.transform;
				break;
			case 65:
				destinoFinal = way63.transform;
				break;
			case 66:
				destinoFinal = way64.transform;
				break;
			case 67:
				destinoFinal = way65.transform;
				break;
			case 68:
				destinoFinal = way66.transform;
				break;
			case 69:
				destinoFinal = way67.transform;
				break;
			case 70:
				destinoFinal = way68.transform;
				break;
			case 71:
				destinoFinal = way69.transform;
				break;
			case 72:
				destinoFinal = way69.transform;
				break;
			case 73:
				destinoFinal = way69.transform;
				break;
			case 74:
				destinoFinal = way69.transform;
				break;
			case 75:
				destinoFinal = way69.transform;
				break;
			case 76:
				destinoFinal = way69.transform;
				break;
			case 77:
				destinoFinal = way69.transform;
				break;
			case 78:
				destinoFinal = way76.transform;
				break;
			case 79:
				destinoFinal = way78.transform;
				break;
			case 80:
				destinoFinal = way78.transform;
				break;
			case 81:
				destinoFinal = way79.transform;
				break;
			case 82:
				destinoFinal = way80.transform;
				break;
			case 83:
				destinoFinal = way81.transform;
				break;
			case 84:
				destinoFinal = way82.transform;
				break;
			case 85:
				destinoFinal = way83.transform;
				break;
			case 86:
				destinoFinal = way84.transform;
				break;
			case 87:
				destinoFinal = way85.transform;
				break;
			case 88:
				destinoFinal = way86.transform;
				break;
			case 89:
				destinoFinal = way87.transform;
				break;
			case 90:
				destinoFinal = way87.transform;
				break;
			case 91:
				destinoFinal = way87.transform;
				break;
			case 92:
				destinoFinal = way87.transform;
				break;
			case 93:
				destinoFinal = way87.transform;
				break;
			case 94:
				destinoFinal = way87.transform;
				break;
			case 95:
				destinoFinal = way94.transform;
				break;
			case 96:
			case 97:
				destinoFinal = way94.transform;
				break;
		}
		destino = destinoFinal.position;
		transform.position = destino;
		transform.rotation = destinoFinal.rotation;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	/// <summary>
	/// Reacts to triggers by the name of the entered object's GameObject. Waypoints are matched by
	/// name only, so entering a later waypoint's trigger early skips ahead to it.
	/// </summary>
	public virtual void OnTriggerEnter(Collider disparador)
	{
		string nombre = null;
		nombre = disparador.gameObject.name;
		// vuelta is incremented before the switch and before the rivalLlego check at the end, so
		// the same pass that completes the last counted lap sets d.rivalLlego. triggerTime also
		// starts at 0, so a pass in the first 30 seconds is not counted.
		if(nombre=="triggerSalida"){
			if(triggerTime>30){
				vuelta++;
				triggerTime=0;
			}
		}
		// Entering wayNN normally sets destino to the next waypoint and punto to NN + 1; the cases
		// below that also change speed or flags mark jump and loop sections.
		switch(nombre){
			case "way01":
				destino = way02.transform.position;
				punto = 2;
				break;
			case "way02":
				destino = way03.transform.position;
				punto = 3;
				break;
			case "way03":
				destino = way04.transform.position;
				punto = 4;
				break;
			case "way04":
				destino = way05.transform.position;
				punto = 5;
				break;
			case "way05":
				destino = way06.transform.position;
				punto = 6;
				break;
			case "way06":
				destino = way07.transform.position;
				punto = 7;
				break;
			case "way07":
				destino = way08.transform.position;
				punto = 8;
				break;
			case "way08":
				destino = way09.transform.position;
				punto = 9;
				break;
			case "way09":
				destino = way10.transform.position;
				punto = 10;
				break;
			case "way10":
				destino = way11.transform.position;
				punto = 11;
				break;
			case "way11":
				destino = way12.transform.position;
				punto = 12;
				break;
			case "way12":
				destino = way13.transform.position;
				punto = 13;
				break;
			case "way13":
				destino = way14.transform.position;
				punto = 14;
				break;
			case "way14":
				destino = way15.transform.position;
				punto = 15;
				break;
			case "way15":
				destino = way16.transform.position;
				punto = 16;
				break;
			case "way16":
				destino = way17.transform.position;
				punto = 17;
				break;
			case "way17":
				destino = way18.transform.position;
				punto = 18;
				break;
			case "way18":
				destino = way19.transform.position;
				punto = 19;
				break;
			case "way19":
				destino = way20.transform.position;
				punto = 20;
				break;
			case "way20":
				destino = way21.transform.position;
				punto = 21;
				break;
			case "way21":
				destino = way22.transform.position;
				punto = 22;
				break;
			case "way22":
				destino = way23.transform.position;
				punto = 23;
				break;
			case "way23":
				destino = way24.transform.position;
				punto = 24;
				break;
			case "way24":
				destino = way25.transform.position;
				punto = 25;
				break;
			case "way25":
				destino = way26.transform.position;
				punto = 26;
				break;
			case "way26":
				destino = way27.transform.position;
				punto = 27;
				break;
			case "way27":
				destino = way28.transform.position;
				punto = 28;
				break;
			case "way28":
				destino = way29.transform.position;
				punto = 29;
				break;
			case "way29":
				// way29 raises the target speed to 35 for the run-up to the first loop.
				destino = way30.transform.position;
				moveSpeed = 35;
				punto = 30;
				break;
			case "way30":
				// The first loop section, way30 to way38, runs at 50 with gravity off. It also
				// sets vuelo for instant speed and no air braking, and invertido to suspend the
				// rollover check.
				destino = way31.transform.position;
				moveSpeed = 50;
				vuelo = true;
				invertido = true;
				punto = 31;
				rigidbody.useGravity=false;
				break;
			case "way31":
				destino = way32.transform.position;
				punto = 32;
				break;
			case "way32":
				destino = way33.transform.position;
				punto = 33;
				break;
			case "way33":
				destino = way34.transform.position;
				punto = 34;
				break;
			case "way34":
				destino = way35.transform.position;
				punto = 35;
				break;
			case "way35":
				destino = way36.transform.position;
				punto = 36;
				break;
			case "way36":
				destino = way37.transform.position;
				punto = 37;
				break;
			case "way37":
				destino = way38.transform.position;
				punto = 38;
				break;
			case "way38":
				// Leaving the loop snaps the speed to 30, restores gravity and the rollover check.
				// way39 then returns to this car's cruising speed and clears vuelo.
				destino = way39.transform.position;
				moveSpeed = 30;
				actualSpeed = moveSpeed;
				invertido = false;
				punto = 39;
				rigidbody.useGravity=true;
				break;
			case "way39":
				destino = way40.transform.position;
				moveSpeed = moveSpeedOrigen;
				actualSpeed = moveSpeed;
				invertido = false;
				vuelo = false;
				punto = 40;
				break;
			case "way40":
				destino = way41.transform.position;
				punto = 41;
				break;
			case "way41":
				destino = way42.transform.position;
				punto = 42;
				break;
			case "way42":
				destino = way43.transform.position;
				punto = 43;
				break;
			case "way43":
				destino = way44.transform.position;
				punto = 44;
				break;
			case "way44":
				destino = way45.transform.position;
				punto = 45;
				break;
			case "way45":
				destino = way46.transform.position;
				punto = 46;
				break;
			case "way46":
				destino = way47.transform.position;
				punto = 47;
				break;
			case "way47":
				destino = way48.transform.position;
				punto = 48;
				break;
			case "way48":
				destino = way49.transform.position;
				punto = 49;
				break;
			case "way49":
				destino = way50.transform.position;
				punto = 50;
				break;
			case "way50":
				destino = way51.transform.position;
				punto = 51;
				break;
			case "way51":
				destino = way52.transform.position;
				punto = 52;
				break;
			case "way52":
				destino = way53.transform.position;
				punto = 53;
				break;
			case "way53":
				// A short section from way53 to way54 with vuelo set and a fixed speed of 20;
				// gravity stays on. way57 to way58 and way62 to way63 repeat the pattern at 22.
				destino = way54.transform.position;
				moveSpeed = 20;
				vuelo = true;
				punto = 54;
				break;
			case "way54":
				destino = way55.transform.position;
				moveSpeed = moveSpeedOrigen;
				vuelo = false;
				punto = 55;
				break;
			case "way55":
				destino = way56.transform.position;
				punto = 56;
				break;
			case "way56":
				destino = way57.transform.position;
				punto = 57;
				break;
			case "way57":
				destino = way58.transform.position;
				moveSpeed = 22;
				vuelo = true;
				punto = 58;
				break;
			case "way58":
				destino = way59.transform.position;
				moveSpeed = moveSpeedOrigen;
				vuelo = false;
				punto = 59;
				break;
			case "way59":
				destino = way60.transform.position;
				punto = 60;
				break;
			case "way60":
				destino = way61.transform.position;
				punto = 61;
				break;
			case "way61":
				destino = way62.transform.position;
				punto = 62;
				break;
			case "way62":
				destino = way63.transform.position;
				moveSpeed = 22;
				vuelo = true;
				punto = 63;
				break;
			case "way63":
				destino = way64.transform.position;
				moveSpeed = moveSpeedOrigen;
				vuelo = false;
				punto = 64;
				break;
			case "way64":
				destino = way65.transform.position;
				punto = 65;
				break;
			case "way65":
				destino = way66.transform.position;
				punto = 66;
				break;
			case "way66":
				destino = way67.transform.position;
				punto = 67;
				break;
			case "way67":
				destino = way68.transform.position;
				punto = 68;
				break;
			case "way68":
				destino = way69.transform.position;
				punto = 69;
				break;
			case "way69":
				// The second loop, way70 to way78, mirrors the first: speed 35 on the run-up, then
				// 50 with gravity off, and the same exit at way78 and way79.
				destino = way70.transform.position;
				moveSpeed = 35;
				punto = 70;
				break;
			case "way70":
				destino = way71.transform.position;
				moveSpeed = 50;
				vuelo = true;
				invertido = true;
				punto = 71;
				rigidbody.useGravity=false;
				break;
			case "way71":
				destino = way72.transform.position;
				punto = 72;
				break;
			case "way72":
				destino = way73.transform.position;
				punto = 73;
				break;
			case "way73":
				destino = way74.transform.position;
				punto = 74;
				break;
			case "way74":
				destino = way75.transform.position;
				punto = 75;
				break;
			case "way75":
				destino = way76.transform.position;
				punto = 76;
				break;
			case "way76":
				destino = way77.transform.position;
				punto = 77;
				break;
			case "way77":
				destino = way78.transform.position;
				punto = 78;
				break;
			case "way78":
				destino = way79.transform.position;
				invertido = false;
				moveSpeed = 30;
				actualSpeed = moveSpeed;
				punto = 79;
				rigidbody.useGravity=true;
				break;
			case "way79":
				destino = way80.transform.position;
				moveSpeed = moveSpeedOrigen;
				actualSpeed = moveSpeed;
				vuelo = false;
				invertido = false;
				punto = 80;
				break;
			case "way80":
				destino = way81.transform.position;
				punto = 81;
				break;
			case "way81":
				destino = way82.transform.position;
				punto = 82;
				break;
			case "way82":
				destino = way83.transform.position;
				punto = 83;
				break;
			case "way83":
				destino = way84.transform.position;
				punto = 84;
				// On the lap before the target count, the topesLlegada object is lifted back up to
				// y = 0. With two laps this happens while vuelta is 1.
				if(vuelta==(totalVueltas-1)){
					int parte = 0; 
					Vector3 team = GameObject.Find("topesLlegada").transform.position;
					team.y = parte;
					GameObject.Find("topesLlegada").transform.position = team;
				}
				break;
			case "way84":
				destino = way85.transform.position;
				punto = 85;
				break;
			case "way85":
				destino = way86.transform.position;
				punto = 86;
				break;
			case "way86":
				destino = way87.transform.position;
				punto = 87;
				break;
			case "way87":
				destino = way88.transform.position;
				// way87 slows to 25 before the last section. From way88 to way94 that section runs
				// at 40 with vuelo and invertido set but gravity left on.
				moveSpeed = 25;
				punto = 88;
				break;
			case "way88":
				destino = way89.transform.position;
				moveSpeed = 40;
				vuelo = true;
				invertido = true;
				punto = 89;
				break;
			case "way89":
				destino = way90.transform.position;
				punto = 90;
				break;
			case "way90":
				destino = way91.transform.position;
				punto = 91;
				break;
			case "way91":
				destino = way92.transform.position;
				punto = 92;
				break;
			case "way92":
				destino = way93.transform.position;
				punto = 93;
				break;
			case "way93":
				destino = way94.transform.position;
				punto = 94;
				break;
			case "way94":
				destino = way95.transform.position;
				vuelo = false;
				moveSpeed = 25;
				actualSpeed = moveSpeed;
				invertido = false;
				punto = 95;
				break;
			case "way95":
				// way95 restores cruising speed and decides the route: fewer counted passes than
				// totalVueltas loops back to way01, otherwise the car heads for way96, where
				// Update starts braking.
				moveSpeed = moveSpeedOrigen;
				actualSpeed = moveSpeed;
				invertido = false;
				vuelo = false;
				if(vuelta<totalVueltas){
					destino = way01.transform.position;
					punto = 1;
				}else{
					destino = way96.transform.position;
					punto = 96;
				}
				break;
			case "way96":
				// way96 leads to way97 only when the count matches totalVueltas exactly; otherwise
				// destino stays on way96.
				if(vuelta == totalVueltas){
					destino = way97.transform.position;
					punto = 97;
				}
				break;
		}
		if(nombre=="triggerSalida"){
			// d.rivalLlego is set on any triggerSalida pass made while the count equals
			// totalVueltas.
			if(vuelta == totalVueltas) d.rivalLlego=true;
		}
		if(nombre == "triggerInferior"){
			// triggerInferior respawns the car through the same reseteo path used by the rollover
			// check.
			reseteo();
		}
	}

	public virtual void OnCollisionEnter(Collision colisionador)
	{

	}
	
}
