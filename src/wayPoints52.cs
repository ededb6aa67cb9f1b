/*
 * Drives an AI rival car through a chain of 77 scene objects found by name. It steers each frame
 * toward the current target position and moves on to the next target when its trigger collider
 * enters a waypoint. Start looks up the waypoints, picks the first target from the car's own name,
 * sets the lap count and base speed from d.nivel, and randomizes the paint and heading. Update
 * moves actualSpeed toward moveSpeed, turns toward destino, moves forward, spins the wheels,
 * toggles the flames, sound and smoke, and respawns the car through reseteo when it rolls over.
 * OnTriggerEnter writes destino, punto and a per-segment moveSpeed, and counts laps at way76.
 */
using UnityEngine;
[System.Serializable]
public class  wayPoints52 : MonoBehaviour {

	/// <summary>
	/// Paint options; texturasCoche maps a random index 1 to 4 onto texturaF1 to texturaF4.
	/// </summary>
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;

	/// <summary>
	/// Filled by GameObject.Find in Start. Every name must exist as an active object, because
	/// OnTriggerEnter and reseteo read .transform from these fields without checking for null.
	/// </summary>
	GameObject way01;
	GameObject way02;
	GameObject way03;
	GameObject way04;
	GameObject way05;
	GameObject way06;
	GameObject way07;
	GameObject way08;
	GameObject way09;
	GameObject way10;
	GameObject way11;
	GameObject way12;
	GameObject way13;
	GameObject way14;
	GameObject way15;
	GameObject way16;
	GameObject way17;
	GameObject way18;
	GameObject way19;
	GameObject way20;
	GameObject way21;
	GameObject way22;
	GameObject way23;
	GameObject way24;
	GameObject way25;
	GameObject way26;
	GameObject way27;
	GameObject way28;
	GameObject way29;
	GameObject way30;
	GameObject way31;
	GameObject way32;
	GameObject way33;
	GameObject way34;
	GameObject way35;
	GameObject way36;
	GameObject way37;
	GameObject way38;
	GameObject way39;
	GameObject way40;
	GameObject way41;
	GameObject way42;
	GameObject way43;
	GameObject way44;
	GameObject way45;
	GameObject way46;
	GameObject way47;
	GameObject way48;
	GameObject way49;
	GameObject way50;
	GameObject way51;
	GameObject way52;
	GameObject way53;
	GameObject way54;
	GameObject way55;
	GameObject way56;
	GameObject way57;
	GameObject way58;
	GameObject way59;
	GameObject way60;
	GameObject way61;
	GameObject way62;
	GameObject way63;
	GameObject way64;
	GameObject way65;
	GameObject way66;
	GameObject way67;
	GameObject way68;
	GameObject way69;
	GameObject way70;
	GameObject way71;
	GameObject way72;
	GameObject way73;
	GameObject way74;
	GameObject way75;
	GameObject way76;
	GameObject way77;

	/// <summary>
	/// Number of the current target waypoint. Update compares it with totalPoints to decide when to
	/// brake, and reseteo uses it to pick the respawn point.
	/// </summary>
	int punto;
	Vector3 destino;
	float rotationSpeed;
	/// <summary>
	/// moveSpeed is the cruising speed that actualSpeed is steered toward. moveSpeedR is the base
	/// value it is rescaled from at each waypoint. moveSpeedOrigen keeps the randomized starting
	/// speed.
	/// </summary>
	float moveSpeed;
	float moveSpeedR;
	float moveSpeedOrigen;

	/// <summary>
	/// actualSpeed is the forward speed in units per second applied to the transform. frenada is
	/// the deceleration per second used once the last point is reached.
	/// </summary>
	float actualSpeed;
	float frenada;
	
	/// <summary>
	/// distancia is how far the car moved this frame; it drives rear wheel spin and the smoke. The
	/// two positions bracket that movement.
	/// </summary>
	float distancia;
	Vector3 estadoInicio;
	Vector3 estadoFinal;
	
	int totalPoints;
	
	/// <summary>
	/// rrotacion keeps the previous frame's yaw and nrotacion the current one; their difference
	/// sets the front wheel steer angle.
	/// </summary>
	float rrotacion;
	float nrotacion;
	float rposVolante;
	
	float anguloRot;
	/// <summary>
	/// A quarter of the base speed. It is both the cap of the random speed bonus and the floor
	/// speed while airborne.
	/// </summary>
	float ayu;
	bool aereo;
	bool vuelo;
	bool invertido;

	/// <summary>
	/// vuelta counts laps at way76 when d.nivel is 30, and reseteo lowers it at punto 77.
	/// triggerTime is the seconds since Start or since the last counted way76 pass. It must exceed
	/// 30 before way76 acts again, so lingering in that trigger cannot count twice.
	/// </summary>
	private int vuelta;
	private int totalVueltas;
	private float triggerTime = 0;

	private bool motor;

	/// <summary>
	/// Together with tiempoTurbo, this decides when the four llama renderers are shown. They appear
	/// once tiempoTurbo passes 1 and disappear after it passes 2.
	/// </summary>
	private bool turboActivo = false;
	private float tiempoTurbo;
	
	// Use this for initialization
	public virtual void  Start (){
		// tiempoTurbo starts at 9 with turbo off, so no flames show until Update arms the turbo.
		vuelta = 0;
		triggerTime = 0;
		turboActivo = false;
		tiempoTurbo = 9;

		// Child objects llama1 to llama4 must exist; the flames start hidden.
		transform.Find("llama1").renderer.enabled = false;
		transform.Find("llama2").renderer.enabled = false;
		transform.Find("llama3").renderer.enabled = false;
		transform.Find("llama4").renderer.enabled = false;

		motor = false;
		// texturasCoche reads d.coche, so d must be set before this Start runs.
		texturasCoche();

		way01 =  GameObject.Find("way01");
		way02 =  GameObject.Find("way02");
		way03 =  GameObject.Find("way03");
		way04 =  GameObject.Find("way04");
		way05 =  GameObject.Find("way05");
		way06 =  GameObject.Find("way06");
		way07 =  GameObject.Find("way07");
		way08 =  GameObject.Find("way08");
		way09 =  GameObject.Find("way09");
		way10 =  GameObject.Find("way10");
		way11 =  GameObject.Find("way11");
		way12 =  GameObject.Find("way12");
		way13 =  GameObject.Find("way13");
		way14 =  GameObject.Find("way14");
		way15 =  GameObject.Find("way15");
		way16 =  GameObject.Find("way16");
		way17 =  GameObject.Find("way17");
		way18 =  GameObject.Find("way18");
		way19 =  GameObject.Find("way19");
		way20 =  GameObject.Find("way20");
		way21 =  GameObject.Find("way21");
		way22 =  GameObject.Find("way22");
		way23 =  GameObject.Find("way23");
		way24 =  GameObject.Find("way24");
		way25 =  GameObject.Find("way25");
		way26 =  GameObject.Find("way26");
		way27 =  GameObject.Find("way27");
		way28 =  GameObject.Find("way28");
		way29 =  GameObject.Find("way29");
		way30 =  GameObject.Find("way30");
		way31 =  GameObject.Find("way31");
		way32 =  GameObject.Find("way32");
		way33 =  GameObject.Find("way33");
		way34 =  GameObject.Find("way34");
		way35 =  GameObject.Find("way35");
		way36 =  GameObject.Find("way36");
		way37 =  GameObject.Find("way37");
		way38 =  GameObject.Find("way38");
		way39 =  GameObject.Find("way39");
		way40 =  GameObject.Find("way40");
		way41 =  GameObject.Find("way41");
		way42 =  GameObject.Find("way42");
		way43 =  GameObject.Find("way43");
		way44 =  GameObject.Find("way44");
		way45 =  GameObject.Find("way45");
		way46 =  GameObject.Find("way46");
		way47 =  GameObject.Find("way47");
		way48 =  GameObject.Find("way48");
		way49 =  GameObject.Find("way49");
		way50 =  GameObject.Find("way50");
		way51 =  GameObject.Find("way51");
		way52 =  GameObject.Find("way52");
		way53 =  GameObject.Find("way53");
		way54 =  GameObject.Find("way54");
		way55 =  GameObject.Find("way55");
		way56 =  GameObject.Find("way56");
		way57 =  GameObject.Find("way57");
		way58 =  GameObject.Find("way58");
		way59 =  GameObject.Find("way59");
		way60 =  GameObject.Find("way60");
		way61 =  GameObject.Find("way61");
		way62 =  GameObject.Find("way62");
		way63 =  GameObject.Find("way63");
		way64 =  GameObject.Find("way64");
		way65 =  GameObject.Find("way65");
		way66 =  GameObject.Find("way66");
		way67 =  GameObject.Find("way67");
		way68 =  GameObject.Find("way68");
		way69 =  GameObject.Find("way69");
		way70 =  GameObject.Find("way70");
		way71 =  GameObject.Find("way71");
		way72 =  GameObject.Find("way72");
		way73 =  GameObject.Find("way73");
		way74 =  GameObject.Find("way74");
		way75 =  GameObject.Find("way75");
		way76 =  GameObject.Find("way76");
		way77 =  GameObject.Find("way77");


		frenada = 8.0f;
		
		anguloRot = 0;	

		invertido = false;

		// The first target depends on this object's name. Any other name leaves destino at
		// Vector3.zero and punto at 0.
		if(name == "Rival01"){
			destino = way01.transform.position;
			punto = 1;
		}else if(name == "Rival02"){
			destino = way02.transform.position;
			punto = 2;
		}else if(name == "Rival03"){
			destino = way03.transform.position;
			punto = 3;
		}
		// When punto reaches 77, Update switches from cruising to braking.
		totalPoints = 77;
		// For example, nivel 25 gives one lap at base speed 12, and every other value gives two
		// laps at base speed 13.
		if(d.nivel == 25){
			totalVueltas = 1;
			moveSpeed = 12;
			moveSpeedR = 12;
		}else{
			totalVueltas = 2;
			moveSpeed = 13;
			moveSpeedR = 13;
		}
		
		// Example with base 12: ayu is 3 and moveSpeed becomes a float from 12 to 15, both ends
		// included. The random bonus only lasts until the first waypoint that rescales moveSpeed
		// from moveSpeedR.
		ayu = moveSpeed / 4;
		moveSpeed += Random.Range(0, ayu);
		
		moveSpeedOrigen = moveSpeed;
		
		
		// Only a starting value; Update recomputes it every frame from actualSpeed.
		rotationSpeed = moveSpeed / 8.0f;
		
		// Add a visual random element to the initial rotation
		float moveRotation = transform.rotation.eulerAngles.y + Random.Range(-15, 15);
		// The offset uses the int overload of Random.Range, so it is a whole number from -15 to 14
		// degrees. Only the y euler angle is replaced.
		Quaternion moveFull = transform.rotation;
		Vector3 moveEuler = moveFull.eulerAngles;
		moveEuler.y = moveRotation;
		moveFull.eulerAngles = moveEuler;
		transform.rotation = moveFull;
		
		// Both yaw trackers get the same value, so the steer angle on the first frame is zero.
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		rposVolante = 0;
				
		actualSpeed = 0;
		aereo = false;
		
		// Both positions start at the spawn point, so the first measured distance is zero.
		estadoInicio = transform.position;
		estadoFinal = transform.position;
	}
	
	/// <summary>
	/// Picks a paint index from 1 to 4 that differs from d.coche and applies it to every
	/// MeshRenderer under carroceria. If d.coche is outside 1 to 4, the first roll is always kept.
	/// </summary>
	public virtual void  texturasCoche (){
		int miCoche = d.coche;		
		
		// FloorToInt of a float in [1, 4.99] gives 1, 2, 3 or 4 with roughly equal chance; the
		// loop rerolls while it matches d.coche.
		int random_index = Mathf.FloorToInt(Random.Range(1, 4.99f));
		while (miCoche == random_index) {
			random_index = Mathf.FloorToInt(Random.Range(1, 4.99f));
		}

		Component[] myComponent2;
		// GetComponentsInChildren also includes carroceria itself. Reading .material gives each
		// renderer its own material instance, so the texture change affects only this car.
		myComponent2 = transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer));
		int contador = 0;
		// contador walks the same array as the loop, so each renderer gets the same chosen
		// texture.
		foreach (Renderer material in myComponent2) {
			int coche = random_index;
			if(coche == 1)	((Renderer)myComponent2[contador]).material.mainTexture = texturaF1;
			else if(coche == 2)	((Renderer)myComponent2[contador]).material.mainTexture = texturaF2;
			else if(coche == 3)	((Renderer)myComponent2[contador]).material.mainTexture = texturaF3;
			else if(coche == 4)	((Renderer)myComponent2[contador]).material.mainTexture = texturaF4;
			contador++;
		}
	}
		
	/// <summary>
	/// Runs once per frame. Speed and steering run only while d.juego is below 2, but the
	/// translation, wheels, sound, smoke and rollover check run every frame.
	/// </summary>
	public virtual void  Update (){
		
		Vector3 nrotacionT  =  new Vector3();
		Vector3 perimetro  =  new Vector3();
		
		// Records the start position so the distance moved this frame can be measured after the
		// translation.
		estadoInicio  =  transform.position;

		// Both timers advance every frame, even when the block below is skipped.
		triggerTime += Time.deltaTime;
		tiempoTurbo += Time.deltaTime;
		
		// When d.juego is 2 or more, the car keeps moving straight at its last actualSpeed with no
		// steering or braking.
		if(d.juego < 2){
			// Starts the engine sound once, on the first active frame; the object needs an
			// AudioSource.
			if (!motor){
				audio.Play();
				motor = true;
			}

			// Acceleration is 0.3 per frame, so it depends on frame rate: going from 0 to 13 takes
			// 44 frames. Pinning tiempoTurbo to 1 each frame keeps the flame check below false (1
			// > 1), so the flames show only in the second after acceleration ends.
			if (actualSpeed < moveSpeed && punto < totalPoints){
				actualSpeed += 0.3f;
					turboActivo = true;
					tiempoTurbo = 1;
				
				if(vuelo == true)
					actualSpeed = moveSpeed;
			}
			// After a waypoint lowers moveSpeed, for example from 13 to 6.5 at way06, speed falls
			// 0.2 per frame. The 0.4 band is wider than the 0.3 acceleration step, so the two
			// branches never alternate.
			if(actualSpeed > moveSpeed + 0.4f && punto < totalPoints)
				actualSpeed -= 0.2f;
			
			// Past the last point, the car brakes at frenada units per second. From 13 it stops
			// after about 1.6 s; the speed is then clamped to 0, and the engine sound and flames
			// go off.
			if (punto >= totalPoints){
				actualSpeed -= frenada * Time.deltaTime;
				if (actualSpeed < 0){
					actualSpeed = 0;
					audio.Stop();
					transform.Find("llama1").renderer.enabled = false;
					transform.Find("llama2").renderer.enabled = false;
					transform.Find("llama3").renderer.enabled = false;
					transform.Find("llama4").renderer.enabled = false;
				}
			}
			
			// Turn rate scales with speed, so a stopped car does not turn. At speed 13,
			// rotationSpeed is 1.625, and each frame Slerp covers about 1.625 × deltaTime of the
			// remaining angle toward destino.
			rotationSpeed = actualSpeed / 8.0f;
			float gradosGiro  =  rotationSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), gradosGiro);
		}
		
		RaycastHit dHit  =  new RaycastHit();
		aereo = false;
		// Casts 1.1 units down from carroceria. With no ground hit, the car counts as airborne:
		// turbo is cancelled and speed drops 0.4 per frame, but not below ayu.
		if(vuelo == false && !Physics.Raycast( transform.Find("carroceria").transform.position, -Vector3.up, out dHit, 1.1f)){    
			aereo = true;
			turboActivo = false;
			if(actualSpeed > ayu){
				actualSpeed -= 0.40f;
				if(actualSpeed < ayu) actualSpeed = ayu;
			}
		}
	
		// The car is moved through its transform, not by forces; reseteo clears the rigidbody
		// velocity after a teleport.
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;
		
		//Calculo de la rotación de las ruedas delanteras	
		nrotacionT = transform.FindChild("rueda1").transform.localEulerAngles;
		
		
		// This local hides the field of the same name and is always 0 here.
		float rposVolante = 0;
		nrotacion = transform.rotation.eulerAngles.y;
		// The steer angle is the yaw change this frame, rounded to 0.01 degrees, times 20. A 1.5
		// degree turn gives 30. If yaw crosses between 359 and 0, the difference is near ±360, and
		// the clamp below limits the result.
		nrotacionT.y = Mathf.Round((nrotacion + rposVolante - rrotacion) * 100) / 100.0f;
		nrotacionT.y = nrotacionT.y * 20.0f;
		
		
		// A yaw change of more than 1 degree per frame arms the turbo and sets its timer to 0. The
		// flames then appear one second later, unless another sharp turn or acceleration resets
		// the timer first.
		if ((nrotacionT.y > 20) || (nrotacionT.y < -20)){
			turboActivo = true;
			tiempoTurbo = 0;
		}

		// Together with the next check, this gives one flame burst while tiempoTurbo is between 1
		// and 2 seconds; after that turboActivo is cleared.
		if(turboActivo && tiempoTurbo > 1){
			transform.Find("llama1").renderer.enabled = true;
			transform.Find("llama2").renderer.enabled = true;
			transform.Find("llama3").renderer.enabled = true;
			transform.Find("llama4").renderer.enabled = true;
		}
		if(turboActivo && tiempoTurbo > 2){
			transform.Find("llama1").renderer.enabled = false;
			transform.Find("llama2").renderer.enabled = false;
			transform.Find("llama3").renderer.enabled = false;
			transform.Find("llama4").renderer.enabled = false;
			turboActivo = false;
		}

		// Front wheel steer is limited to ±30 degrees.
		if(nrotacionT.y > 30)
			nrotacionT.y = 30;
		if(nrotacionT.y < -30)
			nrotacionT.y = -30;

		nrotacionT.z = 0;
		// The same steer angle is written again below, together with the rolling angle.
		transform.FindChild("rueda1").transform.localEulerAngles = nrotacionT;
		transform.FindChild("rueda2").transform.localEulerAngles = nrotacionT;
		
		// Calculo de la rotacion de las ruedas traseras
		estadoFinal = transform.position;
		
		// perimetro equals distance × 360 / π degrees, which is the spin of a wheel of radius 0.5,
		// whose circumference is π. For example, 0.1 units gives about 11.46 degrees.
		distancia = Vector3.Distance(estadoInicio, estadoFinal);
		perimetro = Vector3.right * (2 * distancia * 360 / (2 * Mathf.PI));
		
		// Rear wheels are rotated relative to their current angle around their local x axis.
		transform.FindChild("rueda3").transform.Rotate(perimetro);
		transform.FindChild("rueda4").transform.Rotate(perimetro);
		
		// Front wheels instead get an absolute angle built up in anguloRot, which is brought back
		// below 360 by one subtraction per frame.
		anguloRot += perimetro.x;
		if(anguloRot > 360)
			anguloRot -= 360;
		
		nrotacionT = new Vector3(anguloRot, nrotacionT.y, 0);
		transform.FindChild("rueda1").transform.localEulerAngles = nrotacionT;
		transform.FindChild("rueda2").transform.localEulerAngles = nrotacionT;
		
		// While airborne, the pitch rises to 1.4 and the smoke is moved 1000 units down, which
		// takes it out of sight. On the ground, smoke shows only when the car moved more than 0.2
		// units this frame; at speed 13 that happens only for frames longer than about 15 ms.
		if (aereo == true){
			transform.audio.pitch = 1.4f;
			Vector3 humoPos = transform.Find("SkidSmoke").transform.localPosition;
			humoPos.y = -1000;
			transform.Find("SkidSmoke").transform.localPosition = humoPos;
		}else{
			transform.audio.pitch = 1;
			if (distancia > 0.2f){
				Vector3 humoPos = transform.Find("SkidSmoke").transform.localPosition;
				humoPos.y = -0.4f;
				transform.Find("SkidSmoke").transform.localPosition = humoPos;
			}else{
				Vector3 humoPos = transform.Find("SkidSmoke").transform.localPosition;
				humoPos.y = -1000;
				transform.Find("SkidSmoke").transform.localPosition = humoPos;
			}
		}
		

		// A z roll between 80 and 280 degrees means the car is on its side or upside down, so it
		// is stopped and respawned.
		if(invertido == false)
			if(transform.localEulerAngles.z > 80 && transform.localEulerAngles.z < 280 ){
				actualSpeed = 0;
				nrotacionT.y = 0;
				reseteo();
			}

		// Stores this frame's yaw so the next frame's steer angle is measured from it.
		rrotacion = nrotacion;
		
		estadoInicio = transform.position;
	}
	
	/// <summary>
	/// Teleports the car to a waypoint behind its target and keeps punto unchanged. For most
	/// values, punto n respawns at way n-2, the waypoint before the one last passed; for example,
	/// punto 10 uses way08. Points 1 to 3 use way01, points 31 to 38 use way29, points 39 and 40
	/// use way38, and point 77 uses way74.
	/// </summary>
	public virtual void  reseteo (){
		Transform waypoint  =  null;
		
		// A punto outside 1 to 77 matches no case and leaves waypoint null, so punto must stay in
		// that range when this runs.
		switch(punto){
			case 1:
				waypoint = way01.transform;
				break;
			case 2:
				waypoint = way01.transform;
				break;
			case 3:
				waypoint = way01.transform;
				break;
			case 4:
				waypoint = way02.transform;
				break;
			case 5:
				waypoint = way03.transform;
				break;
			case 6:
				waypoint = way04.transform;
				break;
			case 7:
				waypoint = way05.transform;
				break;
			case 8:
				waypoint = way06.transform;
				break;
			case 9:
				waypoint = way07.transform;
				break;
			case 10:
				waypoint = way08.transform;
				break;
			case 11:
				waypoint = way09.transform;
				break;
			case 12:
				waypoint = way10.transform;
				break;
			case 13:
				waypoint = way11.transform;
				break;
			case 14:
				waypoint = way12.transform;
				break;
			case 15:
				waypoint = way13.transform;
				break;
			case 16:
				waypoint = way14.transform;
				break;
			case 17:
				waypoint = way15.transform;
				break;
			case 18:
				waypoint = way16.transform;
				break;
			case 19:
				waypoint = way17.transform;
				break;
			case 20:
				waypoint = way18.transform;
				break;
			case 21:
				waypoint = way19.transform;
				break;
			case 22:
				waypoint = way20.transform;
				break;
			case 23:
				waypoint = way21.transform;
				break;
			case 24:
				waypoint = way22.transform;
				break;
			case 25:
				waypoint = way23.transform;
				break;
			case 26:
				waypoint = way24.transform;
				break;
			case 27:
				waypoint = way25.transform;
				break;
			case 28:
				waypoint = way26.transform;
				break;
			case 29:
				waypoint = way27.transform;
				break;
			case 30:
				waypoint = way28.transform;
				break;
			case 31:
				waypoint = way29.transform;
				break;
			case 32:
				waypoint = way29.transform;
				break;
			case 33:
				waypoint = way29.transform;
				break;
			case 34:
				waypoint = way29.transform;
				break;
			case 35:
				waypoint = way29.transform;
				break;
			case 36:
				waypoint = way29.transform;
				break;
			case 37:
				waypoint = way29.transform;
				break;
			case 38:
				waypoint = way29.transform;
				break;
			case 39:
				waypoint = way38.transform;
				break;
			case 40:
				waypoint = way38.transform;
				break;
			case 41:
				waypoint = way39.transform;
				break;
			case 42:
				waypoint = way40.transform;
				break;
			case 43:
				waypoint = way41.transform;
				break;
			case 44:
				waypoint = way42.transform;
				break;
			case 45:
				waypoint = way43.transform;
				break;
			case 46:
				waypoint = way44.transform;
				break;
			case 47:
				waypoint = way45.transform;
				break;
			case 48:
				waypoint = way46.transform;
				break;
			case 49:
				waypoint = way47.transform;
				break;
			case 50:
				waypoint = way48.transform;
				break;
			case 51:
				waypoint = way49.transform;
				break;
			case 52:
				waypoint = way50.transform;
				break;
			case 53:
				waypoint = way51.transform;
				break;
			case 54:
				waypoint = way52.transform;
				break;
			case 55:
				waypoint = way53.transform;
				break;
			case 56:
				waypoint = way54.transform;
				break;
			case 57:
				waypoint = way55.transform;
				break;
			case 58:
				waypoint = way56.transform;
				break;
			case 59:
				waypoint = way57.transform;
				break;
			case 60:
				waypoint = way58.transform;
				break;
			case 61:
				waypoint = way59.transform;
				break;
			case 62:
				waypoint = way60.transform;
				break;
			case 63:
				waypoint = way61.transform;
				break;
			case 64:
				waypoint = way62.transform;
				break;
			case 65:
				waypoint = way63.transform;
				break;
			case 66:
				waypoint = way64.transform;
				break;
			case 67:
				waypoint = way65.transform;
				break;
			case 68:
				waypoint = way66.transform;
				break;
			case 69:
				waypoint = way67.transform;
				break;
			case 70:
				waypoint = way68.transform;
				break;
			case 71:
				waypoint = way69.transform;
				break;
			case 72:
				waypoint = way70.transform;
				break;
			case 73:
				waypoint = way71.transform;
				break;
			case 74:
				waypoint = way72.transform;
				break;
			case 75:
				waypoint = way73.transform;
				break;
			case 76:
				waypoint = way74.transform;
				break;
			case 77:
				waypoint = way74.transform;
				// Passing way76 again after this reset counts the lap again, so vuelta is lowered
				// first.
				vuelta--;
				break;
		}
		
		// The target becomes the respawn point itself, and it stays there until a waypoint trigger
		// sets a new one.
		destino = waypoint.position;
		
		transform.position = destino;
		transform.rotation = waypoint.rotation;
		// A Rigidbody is required; its velocity is cleared so leftover physics motion does not
		// carry over after the teleport.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	/// <summary>
	/// Acts on the name of the entered object. Each way NN target sets destino to way NN+1 and
	/// punto to NN+1, even if waypoints are entered out of order. Some cases rescale moveSpeed from
	/// moveSpeedR. With base 13, the speed is 6.5 from way06, 13 from way09, about 4.33 from way17,
	/// 52 from way49 and 26 from way73.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider disparador   ) {
		string disparo = "";
		
		disparo = disparador.gameObject.name;
		
		switch (disparo){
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
			// Halves the cruising speed, for example from 12 to 6; Update then lowers actualSpeed
			// by 0.2 per frame.
			moveSpeed = moveSpeedR / 2f;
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
			moveSpeed = moveSpeedR;
			punto = 10;
			break;
		case "way10":
			destino = way11.transform.position;
			punto = 11;
			break;
		case "way11":
			destino = way12.transform.position;
			moveSpeed = moveSpeedR / 2f;
			punto = 12;
			break;
		case "way12":
			destino = way13.transform.position;
			punto = 13;
			break;
		case "way13":
			destino = way14.transform.position;
			moveSpeed = moveSpeedR;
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
			moveSpeed = moveSpeedR / 3f;
			punto = 18;
			break;
		case "way18":
			destino = way19.transform.position;
			moveSpeed = moveSpeedR;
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
			moveSpeed = moveSpeedR / 3f;
			punto = 25;
			break;
		case "way25":
			destino = way26.transform.position;
			moveSpeed = moveSpeedR;
			punto = 26;
			break;
		case "way26":
			destino = way27.transform.position;
			punto = 27;
			break;
		case "way27":
			destino = way28.transform.position;
			// For this segment the speed is 2 above base, for example 15 when the base is 13.
			moveSpeed = moveSpeedR + 2f;
			punto = 28;
			break;
		case "way28":
			destino = way29.transform.position;
			punto = 29;
			break;
		case "way29":
			destino = way30.transform.position;
			punto = 30;
			break;
		case "way30":
			destino = way31.transform.position;
			punto = 31;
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
			destino = way39.transform.position;
			moveSpeed = moveSpeedR;
			punto = 39;
			break;
		case "way39":
			destino = way40.transform.position;
			punto = 40;
			break;
		case "way40":
			destino = way41.transform.position;
			punto = 41;
			break;
		case "way41":
			destino = way42.transform.position;
			moveSpeed = moveSpeedR / 3f;
			punto = 42;
			break;
		case "way42":
			destino = way43.transform.position;
			punto = 43;
			break;
		case "way43":
			destino = way44.transform.position;
			moveSpeed = moveSpeedR;
			punto = 44;
			break;
		case "way44":
			destino = way45.transform.position;
			punto = 45;
			break;
		case "way45":
			destino = way46.transform.position;
			moveSpeed = moveSpeedR / 3f;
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
			moveSpeed = moveSpeedR;
			punto = 49;
			break;
		case "way49":
			destino = way50.transform.position;
			// Four times base, for example 48 when the base is 12. actualSpeed rises toward it by
			// 0.3 per frame, so reaching it from 12 takes 120 frames.
			moveSpeed = moveSpeedR * 4;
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
			destino = way54.transform.position;
			moveSpeed = moveSpeedR;
			punto = 54;
			break;
		case "way54":
			destino = way55.transform.position;
			punto = 55;
			break;
		case "way55":
			destino = way56.transform.position;
			moveSpeed = moveSpeedR / 2f;
			punto = 56;
			break;
		case "way56":
			destino = way57.transform.position;
			moveSpeed = moveSpeedR;
			punto = 57;
			break;
		case "way57":
			destino = way58.transform.position;
			punto = 58;
			break;
		case "way58":
			destino = way59.transform.position;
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
			punto = 63;
			break;
		case "way63":
			destino = way64.transform.position;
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
			moveSpeed = moveSpeedR / 3f;
			punto = 68;
			break;
		case "way68":
			destino = way69.transform.position;
			moveSpeed = moveSpeedR / 4f;
			punto = 69;
			break;
		case "way69":
			destino = way70.transform.position;
			punto = 70;
			break;
		case "way70":
			destino = way71.transform.position;
			moveSpeed = moveSpeedR / 2f;
			punto = 71;
			break;
		case "way71":
			destino = way72.transform.position;
			punto = 72;
			break;
		case "way72":
			destino = way73.transform.position;
			moveSpeed = moveSpeedR;
			punto = 73;
			break;
		case "way73":
			destino = way74.transform.position;
			moveSpeed = moveSpeedR *2;
			punto = 74;
			break;
		case "way74":
			destino = way75.transform.position;
			punto = 75;
			break;
		case "way75":
			destino = way76.transform.position;
			moveSpeed = moveSpeedR;
			punto = 76;
			break;
		// way76 ends a lap, and it acts only after more than 30 s of triggerTime. For nivel 25,
		// the first such pass sets the target to way77 and punto to 77, and Update then brakes.
		// For nivel 30, the first counted pass goes back to way01 and the second goes to way77.
		// For any other nivel, or before 30 s, destino stays at way76.
		case "way76":
			if(d.nivel == 25 && triggerTime > 30){
				destino = way77.transform.position;
				punto = 77; 
				triggerTime = 0;
				d.rivalLlego = true;
			}
			if(d.nivel == 30 && triggerTime > 30){
				vuelta++;
				triggerTime = 0;
				if(vuelta == 1){
					destino = way01.transform.position;
					punto = 1;
				}
				if(vuelta == 2){
					destino = way77.transform.position;
					d.rivalLlego = true;
					punto = 77;
				}
			}	

			
			
			break;
	}
		
		// An object named triggerInferior matches no case above, so this check after the switch is
		// what respawns the car through reseteo.
		if(disparo == "triggerInferior")
			reseteo();
	}
	
	
	public virtual void  Main (){}
}
