/*
 * Drives one rival car along a chain of named waypoint triggers. Start finds way01 to way56 in the
 * scene, picks a body texture different from d.coche, randomises speed and heading, and aims at
 * way01. Each frame, Update turns the car toward destino with a Slerp, moves it forward at
 * actualSpeed, and animates the rueda children. It also times the llama renderers and calls
 * reseteo when the car tilts past 80 degrees of roll. OnTriggerEnter moves destino and punto on by
 * one waypoint per trigger, and at some waypoints changes moveSpeed, vuelo and invertido. When
 * punto reaches totalPoints the car slows to a stop.
 */
using UnityEngine;

[System.Serializable]
public class wayPoints21 : MonoBehaviour
{
	/// <summary>
	/// Set in the Inspector; texturasCoche puts texturaF1 to texturaF4 on the body for rival
	/// numbers 1 to 4.
	/// </summary>
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;
	
	/// <summary>
	/// Filled by name in Start. A waypoint missing from the scene leaves its field null, and the
	/// first reseteo or OnTriggerEnter case that reads it throws; Start itself reads only way01.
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

	
	/// <summary>
	/// Number of the waypoint now targeted, from 1 for way01 up to 56. Only OnTriggerEnter changes
	/// it; Update compares it with totalPoints, and reseteo uses it to pick the respawn point.
	/// </summary>
	int punto;
	Vector3 destino;
	float rotationSpeed;
	float moveSpeed;
	float moveSpeedOrigen;
	/// <summary>
	/// Speed actually used for movement, in units per second; moveSpeed is only the target it is
	/// ramped toward.
	/// </summary>
	float actualSpeed;
	float frenada;
	float distancia;
	Vector3 estadoInicio;
	Vector3 estadoFinal;
	
	/// <summary>
	/// Either 26 or 56, depending on d.nivel. Once punto equals it, acceleration stops and the car
	/// slows to zero.
	/// </summary>
	int totalPoints;
	
	/// <summary>
	/// Yaw from the previous frame; Update subtracts it from nrotacion to get this frame's turn,
	/// which sets the steering angle of rueda1 and rueda2.
	/// </summary>
	float rrotacion;
	float nrotacion;
	float rposVolante;
	float anguloRot;
	/// <summary>
	/// Floor for the speed lost while airborne: a quarter of the base 11.5, so 2.875.
	/// </summary>
	float ayu;
	
	/// <summary>
	/// aereo is recomputed every frame from the ground ray. vuelo skips that ray and makes
	/// acceleration jump straight to moveSpeed, and invertido turns off the roll-over reset;
	/// OnTriggerEnter sets both. motor makes the engine audio Play run only once.
	/// </summary>
	bool aereo;
	bool vuelo;
	bool invertido;
	bool motor;
	
	/// <summary>
	/// Together these time the llama renderers: they are shown while tiempoTurbo is above 1, then
	/// hidden again, with turboActivo cleared, once it passes 2.
	/// </summary>
	bool turboActivo;
	float tiempoTurbo;

	/// <summary>
	/// Must run before Update and OnTriggerEnter, since it fills the way fields and destino they
	/// read and fixes this car's speed for the race.
	/// </summary>
	public virtual 	void Start()
	{
		texturasCoche();
		
		turboActivo = false;
		tiempoTurbo = 9;
		
		// The llama renderers start hidden; Update shows them only during a timed turbo.
		transform.Find("llama1").renderer.enabled = false;
		transform.Find("llama2").renderer.enabled = false;
		transform.Find("llama3").renderer.enabled = false;
		transform.Find("llama4").renderer.enabled = false;
		
		motor = false;
		way01  = GameObject.Find("way01");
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

		moveSpeed  = 11.5f;
		frenada = 7;
		anguloRot = 0;
		// Every race starts aiming at way01 with punto 1; OnTriggerEnter moves both forward.
		destino = way01.transform.position;

		punto = 1;
		// Below level 11 the run ends at punto 26, set on touching way25. Otherwise it ends at
		// punto 56, set at way55.
		if(d.nivel < 11) totalPoints = 26; else totalPoints = 56;

		// ayu is taken before the random offset, so it is 2.875 for every car. The integer
		// overload of Random.Range excludes its maximum, so the offset is -2, -1, 0 or 1 and
		// moveSpeed ends between 9.5 and 12.5. moveSpeedOrigen keeps that value for the trigger
		// cases that restore it.
		ayu = moveSpeed / 4;
		//Velocidad aleatoria
		moveSpeed = moveSpeed + Random.Range(-2, 2);
		moveSpeedOrigen = moveSpeed;
		rotationSpeed = moveSpeed/8;

		//orientación inicial aleatoria		
		float randomAngulo = transform.rotation.eulerAngles.y + Random.Range(-20, 20);
		// The integer Random.Range adds -20 to 19 degrees to the placed yaw; x and z are kept.
		Quaternion giro = transform.rotation;
		Vector3 nuevoAngulo = giro.eulerAngles;
		giro.eulerAngles = nuevoAngulo = new Vector3(nuevoAngulo.x, randomAngulo, nuevoAngulo.z);
		transform.rotation = giro;
		
		// rrotacion starts equal to the new yaw, so the first Update sees no turn and the steering
		// angle starts at 0.
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		rposVolante = 0;
		actualSpeed = 0;
		aereo = false;
		estadoInicio = transform.position;
		estadoFinal = transform.position;
		
	}
	
	/// <summary>
	/// Picks a rival number from 1 to 4 that differs from d.coche and puts the matching texture on
	/// every MeshRenderer under carroceria.
	/// </summary>
	public virtual 	void texturasCoche()
	{
		int cocheJugador = d.coche;//1 es Jugador
		// The float overload of Random.Range includes 4.99, so the floor is 1, 2, 3 or 4 with
		// close to equal odds. The loop redraws while the number equals d.coche; if d.coche is
		// outside 1 to 4, the first draw is kept.
		int cocheRival = Mathf.FloorToInt(Random.Range(1, 4.99f));
		while(cocheJugador == cocheRival){
			cocheRival = Mathf.FloorToInt(Random.Range(1, 4.99f));
		}
		// Reading Renderer.material gives each renderer its own material instance, so the shared
		// material asset keeps its texture.
		Renderer[] rendererers = transform.Find("carroceria").GetComponentsInChildren<MeshRenderer>();
		foreach(Renderer carroceria in rendererers)
		{
			switch(cocheRival)
			{
				case 1:
					carroceria.material.mainTexture = texturaF1;
				break;
				case 2:
					carroceria.material.mainTexture = texturaF2;
				break;
				case 3:
					carroceria.material.mainTexture = texturaF3;
				break;
				case 4:
					carroceria.material.mainTexture = texturaF4;
				break;

			}
		}

	}
	
	/// <summary>
	/// Update runs the drive in a fixed order: speed and steering, ground check, forward move,
	/// rueda animation, audio pitch and roll-over check. The yaw and position saved at the end are
	/// what the next frame compares against.
	/// </summary>
	public virtual 	void Update()
	{
		Vector3 angulo= new Vector3();
		Vector3 nuevoAngulo= new Vector3();
		
		// Position before this frame's move; its distance to estadoFinal sets how far the rueda
		// children roll.
		estadoInicio = transform.position;
		tiempoTurbo = tiempoTurbo + Time.deltaTime;
		
		// Speed and steering only change while d.juego is below 2. Otherwise the car keeps moving
		// at its last actualSpeed, which is 0 before the start.
		if(d.juego < 2)//miramos si esta el rival disponible
		{
			if(!motor)
			{
				audio.Play();
				motor = true;
			}
			// Speed rises by 0.3 per frame, not per second, so the ramp depends on frame rate:
			// going from 0 to 11.5 takes 39 frames, about 0.65 s at 60 fps. Each accelerating
			// frame pins tiempoTurbo at 1, so the llama renderers appear only once the target is
			// reached, and then for about one second. With vuelo set, speed jumps straight to
			// moveSpeed.
			if(actualSpeed < moveSpeed)
				if(punto < totalPoints){
				actualSpeed = actualSpeed + 3.0f /10f;
					turboActivo = true;
					tiempoTurbo = 1;
					//aqui el turbo inicial
					if(vuelo)
						actualSpeed = moveSpeed;
				}

			// Acceleration overshoots by less than 0.3, so the 0.4 margin keeps this branch from
			// undoing it. This branch acts after a trigger lowers moveSpeed: dropping from 26 back
			// to an origin of 11.5 at way35 takes about 71 frames to fall under 11.9.
			if(actualSpeed > moveSpeed+0.4f)
				if(punto < totalPoints)
				actualSpeed = actualSpeed - 0.2f;

				// On the last waypoint, speed falls by frenada, 7 units per second each second, so
				// 11.5 takes about 1.6 s. Once below zero it is clamped to 0 and the engine audio
				// and llama renderers are turned off, and this repeats every later frame.
				if(punto == totalPoints)
				{
					actualSpeed = actualSpeed - frenada * Time.deltaTime;
					if(actualSpeed < 0)
					{
						actualSpeed = 0;
						audio.Stop();
						transform.Find("llama1").renderer.enabled = false;
						transform.Find("llama2").renderer.enabled = false;
						transform.Find("llama3").renderer.enabled = false;
						transform.Find("llama4").renderer.enabled = false;
					}
				}

			// Turn rate follows speed, so a stopped car stops turning. Slerp covers the fraction
			// rotationSpeed times deltaTime of the way to facing destino: at actualSpeed 12 and
			// 0.02 s, that is 3% of the remaining angle.
			rotationSpeed = actualSpeed/8;
	
			float ayudaEn100 = 0;
			ayudaEn100 = rotationSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), ayudaEn100);

		}
		
		RaycastHit hit;
		// aereo is cleared each frame and set only if the ray from carroceria finds nothing within
		// 1.1 units below; the ray is skipped while vuelo is set. Airborne frames cancel
		// turboActivo and cut speed by 0.8 per frame down to ayu, never below it, and a car
		// already slower than ayu keeps its speed.
		aereo = false;
		if(!vuelo)
		if(!Physics.Raycast(transform.Find("carroceria").transform.position, -Vector3.up, out hit, 1.1f))
		{
			aereo = true;
			turboActivo = false;
			if(actualSpeed > ayu)
			{
				actualSpeed = actualSpeed - 0.8f;
				if(actualSpeed < ayu)
					actualSpeed = ayu;
			}
		}
					
		// The car is moved on its transform along its own forward axis, at actualSpeed units per
		// second.
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;
		
		nuevoAngulo = transform.FindChild("rueda1").transform.localEulerAngles;
		nrotacion = transform.rotation.eulerAngles.y;
		
		float rVolante = 0;
		
		// Yaw change since last frame, rounded to hundredths and scaled by 20: a 0.5 degree turn
		// gives 10. rVolante is always 0 here.
		nuevoAngulo.y = Mathf.Round((nrotacion + rVolante - rrotacion) * 100)/100;
		nuevoAngulo.y = nuevoAngulo.y*20;
		
		// A turn above 1 degree in a frame gives more than 20 and restarts tiempoTurbo from 0, so
		// the llama renderers show from 1 s to 2 s after the sharp turn, unless later turns reset
		// the timer again.
		if(nuevoAngulo.y > 20 || nuevoAngulo.y < -20)
		{
			turboActivo = true;
			tiempoTurbo = 0;
		}
		if(turboActivo)
		{
			if(tiempoTurbo > 1)
			{
				transform.Find("llama1").renderer.enabled = true;
				transform.Find("llama2").renderer.enabled = true;
				transform.Find("llama3").renderer.enabled = true;
				transform.Find("llama4").renderer.enabled = true;
			}
			if(tiempoTurbo > 2)
			{
				transform.Find("llama1").renderer.enabled = false;
				transform.Find("llama2").renderer.enabled = false;
				transform.Find("llama3").renderer.enabled = false;
				transform.Find("llama4").renderer.enabled = false;
				turboActivo = false;
			}
		}
		// Clamped to plus or minus 20 before being used as the steering angle of rueda1 and
		// rueda2.
		if(nuevoAngulo.y > 20) nuevoAngulo.y = 20;
		if(nuevoAngulo.y < -20) nuevoAngulo.y = -20;
		
		nuevoAngulo.z = 0;
		transform.FindChild("rueda1").transform.localEulerAngles = nuevoAngulo;
		transform.FindChild("rueda2").transform.localEulerAngles = nuevoAngulo;
		
		estadoFinal = transform.position;
		distancia = Vector3.Distance(estadoInicio, estadoFinal);
		// 57.29578 is degrees per radian, so this is the distance divided by a radius of 0.5, in
		// degrees: moving 0.1 units turns rueda3 and rueda4 about 11.5 degrees.
		angulo = Vector3.right * (2 * distancia * 57.29578f);
		transform.FindChild("rueda3").transform.Rotate(angulo);
		transform.FindChild("rueda4").transform.Rotate(angulo);
		
		
		// anguloRot accumulates the same roll for rueda1 and rueda2, wrapped back by 360, and is
		// written together with the clamped steering angle so those two show both roll and
		// steering.
		anguloRot = anguloRot + angulo.x; 
		if(anguloRot > 360) anguloRot = anguloRot - 360f;
		nuevoAngulo = new Vector3(anguloRot, nuevoAngulo.y, 0);
		transform.FindChild("rueda1").transform.localEulerAngles = nuevoAngulo;
		transform.FindChild("rueda2").transform.localEulerAngles = nuevoAngulo;

		
		// Pitch rises to 1.4 in frames where the ground ray missed.
		if(aereo)
			audio.pitch = 1.4f;
		else
			audio.pitch = 1f;
		
		// A local z angle between 80 and 280 degrees means the car is tilted more than 80 degrees
		// either way. The car is then stopped and put back by reseteo, except while invertido is
		// set, from way45 to way51.
		if(!invertido)
			if(transform.localEulerAngles.z > 80)
				if(transform.localEulerAngles.z < 280)
			{
				actualSpeed = 0;
				nuevoAngulo.y = 0;
				reseteo();
			}
		// Saved for the next frame's yaw difference.
		rrotacion = nrotacion;
		estadoInicio = transform.position;
	}
	
	/// <summary>
	/// This puts the car back about two checkpoints behind its target. The first three targets go
	/// to way01, 46 to 51 all go to way44, and 52 to 53 go to way51. Only punto 1 to 56 have an
	/// entry.
	/// </summary>
	public virtual 	void reseteo()
	{
		Transform reseteo = null;
		switch(punto)
		{
			case 1:
				reseteo = way01.transform;
				break;
			case 2:
				reseteo = way01.transform;
				break;
			case 3:
				reseteo = way01.transform;
				break;
			case 4:
				reseteo = way02.transform;
				break;
			case 5:
				reseteo = way03.transform;
				break;
			case 6:
				reseteo = way04.transform;
				break;
			case 7:
				reseteo = way05.transform;
				break;
			case 8:
				reseteo = way06.transform;
				break;
			case 9:
				reseteo = way07.transform;
				break;				
			case 10:
				reseteo = way08.transform;
				break;
			case 11:
				reseteo = way09.transform;
				break;
			case 12:
				reseteo = way10.transform;
				break;
			case 13:
				reseteo = way11.transform;
				break;
			case 14:
				reseteo = way12.transform;
				break;				
			case 15:
				reseteo = way13.transform;
				break;
			case 16:
				reseteo = way14.transform;
				break;
			case 17:
				reseteo = way15.transform;
				break;
			case 18:
				reseteo = way16.transform;
				break;
			case 19:
				reseteo = way17.transform;
				break;				
			case 20:
				reseteo = way18.transform;
				break;
			case 21:
				reseteo = way19.transform;
				break;
			case 22:
				reseteo = way20.transform;
				break;
			case 23:
				reseteo = way21.transform;
				break;
			case 24:
				reseteo = way22.transform;
				break;				
			case 25:
				reseteo = way23.transform;
				break;
			case 26:
				reseteo = way24.transform;
				break;
			case 27:
				reseteo = way25.transform;
				break;
			case 28:
				reseteo = way26.transform;
				break;
			case 29:
				reseteo = way27.transform;
				break;
			case 30:
				reseteo = way28.transform;
				break;
			case 31:
				reseteo = way29.transform;
				break;
			case 32:
				reseteo = way30.transform;
				break;
			case 33:
				reseteo = way31.transform;
				break;
			case 34:
				reseteo = way32.transform;
				break;
			case 35:
				reseteo = way33.transform;
				break;
			case 36:
				reseteo = way34.transform;
				break;
			case 37:
				reseteo = way35.transform;
				break;
			case 38:
				reseteo = way36.transform;
				break;
			case 39:
				reseteo = way37.transform;
				break;
			case 40:
				reseteo = way38.transform;
				break;
			case 41:
				reseteo = way39.transform;
				break;
			case 42:
				reseteo = way40.transform;
				break;
			case 43:
				reseteo = way41.transform;
				break;
			case 44:
				reseteo = way42.transform;
				break;
			case 45:
				reseteo = way43.transform;
				break;
			case 46:
				reseteo = way44.transform;
				break;
			case 47:
				reseteo = way44.transform;
				break;
			case 48:
				reseteo = way44.transform;
				break;
			case 49:
				reseteo = way44.transform;
				break;
			case 50:
				reseteo = way44.transform;
				break;
			case 51:
				reseteo = way44.transform;
				break;
			case 52:
				reseteo = way51.transform;
				break;
			case 53:
				reseteo = way51.transform;
				break;
			case 54:
				reseteo = way52.transform;
				break;
			case 55:
				reseteo = way53.transform;
				break;
			case 56:
				reseteo = way54.transform;
				break;
		}
		
		// destino becomes the respawn point itself, so the car heads there until a waypoint
		// trigger sets the next target. punto, moveSpeed, vuelo and invertido keep the values the
		// last trigger gave them. Zeroing both rigidbody velocities drops any motion built up
		// before the teleport.
		destino = reseteo.position;
		transform.position = destino;
		transform.rotation = reseteo.rotation;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	/// <summary>
	/// Moves the route on by the name of the trigger collider touched: each wayNN sets destino to
	/// the next waypoint and punto to NN plus 1. Touching a trigger again repeats the same
	/// assignments, and names with no case, including way56, change nothing in the switch.
	/// </summary>
	public virtual 	void OnTriggerEnter(Collider disparador)
	{
		string NomObjeto = null;
		NomObjeto = disparador.gameObject.name;
		
		switch(NomObjeto){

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
						// From way34 the target is 26 and vuelo is on, which skips the ground ray
						// and makes acceleration jump straight to 26. way35 restores the car's own
						// speed, and the surplus is then shed at 0.2 per frame.
						moveSpeed = 26;
						vuelo = true;
						punto = 35;
						break;
					case "way35":
						destino = way36.transform.position;
						moveSpeed = moveSpeedOrigen;
						vuelo = false;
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
					// way44 raises the target to 30. way45 raises it to 45 and sets vuelo and
					// invertido, so neither the ground ray nor the roll-over reset acts until
					// way51.
					case "way44":
						destino = way45.transform.position;
						moveSpeed = 30;
						punto = 45;
						break;
					case "way45":
						destino = way46.transform.position;
						moveSpeed = 45;
						vuelo = true;
						invertido = true;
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
						moveSpeed = 30;
						// way51 and way52 set actualSpeed directly, so the drops from 45 to 30 and
						// then to moveSpeedOrigen are immediate rather than 0.2 per frame.
						actualSpeed = moveSpeed;
						vuelo = false;
						invertido = false;
						punto = 52;
						break;
					case "way52":
						destino = way53.transform.position;
						moveSpeed = moveSpeedOrigen;
						actualSpeed = moveSpeed;
						vuelo = false;
						invertido = false;
						punto = 53;
						break;
					case "way53":
						destino = way54.transform.position;
						punto = 54;
						break;
					case "way54":
						destino = way55.transform.position;
						punto = 55;
						break;
					case "way55":
						destino = way56.transform.position;
						punto = 56;
						break;
		}
			
			// Checked after the switch, which has no case for these names. triggerInferior sends
			// the car back through reseteo; triggerLlegada sets d.rivalLlego and resets
			// Car21.rivalesDestruidos to 0.
			if(NomObjeto == "triggerInferior")
				reseteo();
				
			if(NomObjeto == "triggerLlegada")
			{
				d.rivalLlego = true;
				Car21.rivalesDestruidos = 0;	
			}
	}
}
