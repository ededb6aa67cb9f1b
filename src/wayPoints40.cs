/*
 * Drives a computer-controlled car around a fixed chain of 47 scene objects found by the names
 * way01 to way47. Start looks the waypoints up, randomizes speed, heading and body texture, and
 * aims at way01. Update then accelerates toward moveSpeed, turns toward destino, moves the car
 * forward and animates the wheels, flames and engine pitch. OnTriggerEnter moves destino and punto
 * on to the next waypoint and switches speed, flight and gravity settings on some of them. reseteo
 * puts the car back on an earlier waypoint chosen from punto after a rollover or on touching
 * triggerInferior.
 */
using UnityEngine;

public class wayPoints40 : MonoBehaviour
{
	/// <summary>
	/// Body textures chosen by the index 1 to 4 that texturasCoche rolls.
	/// </summary>
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;
	
	/// <summary>
	/// Filled by name lookup in Start; OnTriggerEnter reads the next waypoint's position and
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
	
	/// <summary>
	/// Index of the waypoint being steered toward: 1 after Start, then set to N+1 when the trigger
	/// wayN is entered.
	/// </summary>
	private int punto;
	private Vector3 destino; 
	private float rotationSpeed;
	/// <summary>
	/// Target cruise speed; some waypoints overwrite it, and moveSpeedOrigen holds the randomized
	/// base that others restore.
	/// </summary>
	private float moveSpeed;
	private float moveSpeedOrigen;
	private float actualSpeed;
	private float frenada;
	private float distancia;
	private Vector3 estadoInicio;
	private Vector3 estadoFinal;
	private int totalPoints;	
	/// <summary>
	/// Yaw of the previous frame (rrotacion) and of this frame (nrotacion); their difference sets
	/// the front-wheel steer angle.
	/// </summary>
	private float rrotacion;
	private float nrotacion;
	private float rposVolante;
	private float anguloRot;	
	/// <summary>
	/// A quarter of the base speed, used both as the range of the random speed bonus and as the
	/// lowest speed an airborne car slows to.
	/// </summary>
	private float ayu;
	/// <summary>
	/// aereo is recomputed each frame from a ground raycast; vuelo skips that raycast and snaps
	/// speed to the target; invertido stops the rollover respawn.
	/// </summary>
	private bool aereo;
	private bool vuelo;
	private bool invertido;
	private int vuelta;
	private int totalVueltas;
	
	/// <summary>
	/// Seconds since the last counted lap, so one pass through triggerSalida is not counted twice.
	/// </summary>
	private float triggerTime;
	
	private bool motor;
	
	/// <summary>
	/// While turboActivo is set, the four flame renderers show once tiempoTurbo passes 1 second and
	/// hide again after 2.
	/// </summary>
	private bool turboActivo;
	private float tiempoTurbo;
	

	public virtual void Start ()
	{
		vuelta = 0;
		triggerTime = 0;
		turboActivo = false;
		tiempoTurbo = 9f;
		
		transform.Find("llama1").renderer.enabled = false;		
		transform.Find("llama2").renderer.enabled = false;		
		transform.Find("llama3").renderer.enabled = false;		
		transform.Find("llama4").renderer.enabled = false;							
	
		motor = false;
		
		// The texture is picked before the waypoint lookup; it does not depend on the waypoints.
		texturasCoche();
	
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
		moveSpeed = 11.5f;
		frenada = 6.5f;
		anguloRot = 0;
		invertido = false;			
		destino = way01.transform.position;
		punto = 1;
		totalPoints = 47;
		totalVueltas = 1;
		
		// Example: ayu = 11.5 / 4 = 2.875, so moveSpeed ends in the float range 11.5 to 14.375 and
		// rotationSpeed near 1.44 to 1.80.
		ayu = moveSpeed / 4;
		moveSpeed += Random.Range(0, ayu);
		moveSpeedOrigen = moveSpeed;
		rotationSpeed = moveSpeed / 8;
		// Both bounds are ints, so Unity's int overload gives a yaw offset from -15 to 14 degrees.
		float rotY = transform.rotation.eulerAngles.y + Random.Range(-15,15);
		Quaternion rot1 = transform.rotation;
		Vector3 rot2 = rot1.eulerAngles;
		rot2.y = rotY;
		rot1.eulerAngles = rot2;
		transform.rotation = rot1;
		nrotacion = transform.rotation.eulerAngles.y;
		// Equal values make the first frame's steer angle zero.
		rrotacion = nrotacion;
		rposVolante = 0;
		
		
		actualSpeed = 0;		
		aereo = false;

		
		
		estadoInicio = transform.position;
		estadoFinal = transform.position;
		
	}
	
	public virtual void texturasCoche()
	{
		int texturaCoche = d.coche;
		// The float range floored gives 1 to 4; rolls repeat until the result differs from
		// d.coche.
		int texturaRival = Mathf.FloorToInt(Random.Range(1, 4.99f));
		while (texturaCoche == texturaRival)
		{
			texturaRival = Mathf.FloorToInt(Random.Range(1, 4.99f));
		}
		Component[] components;
		// Every MeshRenderer under the "carroceria" child gets the same chosen texture.
		components = transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer));
		int num;		
		foreach (Renderer rend in components)
		{
			num = texturaRival;
			switch (num)
			{
				case 1: rend.material.mainTexture = texturaF1;break;
				case 2: rend.material.mainTexture = texturaF2;break;
				case 3: rend.material.mainTexture = texturaF3;break;
				case 4: rend.material.mainTexture = texturaF4;break;			
			}
		}
	}
	
	public virtual void Update()
	{
		Vector3 rotRuedas = new Vector3();
		Vector3 rotRuedas2 = new Vector3();
		
		// Position before moving, so distancia later measures this frame's travel.
		estadoInicio = transform.position;
		
		triggerTime += Time.deltaTime;
		
		tiempoTurbo += Time.deltaTime;
		// Speed and steering change only while d.juego is below 2; the forward move below still
		// runs with the current actualSpeed.
		if (d.juego < 2)
		{			
			if (!motor)
			{				
				audio.Play();
				motor = true;
			}
			// Speed rises by 0.3 per frame, not per second. Pinning tiempoTurbo at 1 keeps the
			// flames from lighting until acceleration stops, after which they show for about one
			// second.
			if (actualSpeed < moveSpeed && punto < totalPoints)
			{
				actualSpeed += 0.3f;				
				turboActivo = true;
				tiempoTurbo = 1f;				
				if (vuelo)actualSpeed = moveSpeed;
			}
			// Speed above the target by more than 0.4 drops by 0.2 per frame; for example, a
			// target falling from 35 to 25 takes 50 frames to get within 25.4.
			if (actualSpeed > moveSpeed + 0.4f && punto < totalPoints) actualSpeed -= 0.2f;
			// Once punto reaches 47, after way46 is entered, the car brakes at 6.5 units per
			// second; from 11.5 that takes about 1.8 seconds. At zero it stops the sound and hides
			// the flames.
			if (punto >= totalPoints)
			{
				actualSpeed -= frenada * Time.deltaTime;				
				if (actualSpeed < 0)
				{
					actualSpeed = 0;
					audio.Stop();
					transform.Find("llama1").renderer.enabled = false;		
					transform.Find("llama2").renderer.enabled = false;		
					transform.Find("llama3").renderer.enabled = false;		
					transform.Find("llama4").renderer.enabled = false;												
				}
			}
			rotationSpeed = actualSpeed / 8;
			float rotSpeed = 0;
			rotSpeed = rotationSpeed * Time.deltaTime;
			// The slerp fraction grows with speed: at speed 12 and 60 frames per second it is 12 /
			// 8 × 0.0167 ≈ 0.025 per frame.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), rotSpeed );		
		}
		RaycastHit hit;	
		aereo = false;		
		// With no ground within 1.1 units below the body, the car counts as airborne, loses 0.4
		// per frame down to ayu and drops the flame effect. Flight mode skips this check.
		if (!vuelo)
		if (!Physics.Raycast(transform.Find("carroceria").transform.position, -Vector3.up, out hit, 1.1f))
		{
			aereo = true;	
			turboActivo = false;
			if (actualSpeed > ayu)
			{ 
				actualSpeed -= 0.4f;
				if (actualSpeed < ayu) actualSpeed = ayu;
			}			
		}
		// Motion comes from setting the position directly along the facing, not from rigidbody
		// forces.
		transform.position += transform.forward * actualSpeed * Time.deltaTime;		
		rotRuedas = transform.FindChild("rueda1").transform.localEulerAngles;			
		float rerror = 0;
		nrotacion = transform.rotation.eulerAngles.y;				
		// Steer angle is this frame's yaw change, rounded to two decimals and multiplied by 20;
		// for example, 90.00 to 90.50 gives 10 degrees.
		rotRuedas.y = Mathf.Round((nrotacion + rerror - rrotacion) * 100) / 100;
		rotRuedas.y = rotRuedas.y * 20;
		// A yaw change above 1 degree in one frame restarts the flame timer at 0, so the flames
		// show from 1 to 2 seconds later.
		if (rotRuedas.y > 20 || rotRuedas.y < -20)
		{
			turboActivo = true;
			tiempoTurbo = 0;
		}
		if (turboActivo && tiempoTurbo > 1f)
		{
			transform.Find("llama1").renderer.enabled = true;		
			transform.Find("llama2").renderer.enabled = true;		
			transform.Find("llama3").renderer.enabled = true;		
			transform.Find("llama4").renderer.enabled = true;		
		}
		if (turboActivo && tiempoTurbo > 2f)
		{
			transform.Find("llama1").renderer.enabled = false;		
			transform.Find("llama2").renderer.enabled = false;		
			transform.Find("llama3").renderer.enabled = false;		
			transform.Find("llama4").renderer.enabled = false;			
			turboActivo = false;
		}
		if (rotRuedas.y > 20) rotRuedas.y = 20;
		if (rotRuedas.y < -20) rotRuedas.y = -20;
		rotRuedas.z = 0;
		transform.FindChild("rueda1").transform.localEulerAngles = rotRuedas;
		transform.FindChild("rueda2").transform.localEulerAngles = rotRuedas;
		estadoFinal = transform.position;
		distancia = Vector3.Distance(estadoInicio, estadoFinal);
		// 2 × distance in radians is the roll of a wheel of radius 0.5; for example, 0.2 units of
		// travel turns the rear wheels about 22.9 degrees.
		rotRuedas2 = Vector3.right * (2 * distancia * Mathf.Rad2Deg);
		transform.FindChild("rueda3").transform.Rotate(rotRuedas2);
		transform.FindChild("rueda4").transform.Rotate(rotRuedas2);	
		// Front wheels have their angles overwritten each frame, so their roll is kept here and
		// wrapped back below 360.
		anguloRot += rotRuedas2.x;
		if (anguloRot > 360) anguloRot -= 360;
		rotRuedas2 = new Vector3(anguloRot, rotRuedas.y, 0);
		// Replaces the steer-only angles set above with roll plus steer.
		transform.FindChild("rueda1").transform.localEulerAngles = rotRuedas2;
		transform.FindChild("rueda2").transform.localEulerAngles = rotRuedas2;
		if (aereo)
		{
			audio.pitch = 1.4f;
		}
		else
		{
			audio.pitch = 1f;
		}
		// A roll between 80 and 280 degrees means the car is on its side or upside down; it
		// respawns unless a loop section has set invertido.
		if (!invertido)
		if (transform.localEulerAngles.z > 80)
		if (transform.localEulerAngles.z < 280)
		{
			actualSpeed = 0;
			rotRuedas.y = 0;
			reseteo();
		}
		// Kept for the next frame's steer angle.
		rrotacion = nrotacion;
		estadoInicio = transform.position;
	}
	
	public virtual void reseteo()
	{		
		Transform resPos = null;
		// Maps the current target to a respawn waypoint, usually two behind (punto 10 gives
		// way08). Targets 1 to 3 use way01, 31 to 38 use way29, and 39 and 40 use way38.
		switch (punto)
		{
			case 01: resPos = way01.transform; break;
			case 02: resPos = way01.transform; break;
			case 03: resPos = way01.transform; break;
			case 04: resPos = way02.transform; break;
			case 05: resPos = way03.transform; break;
			case 06: resPos = way04.transform; break;
			case 07: resPos = way05.transform; break;	
			case 08: resPos = way06.transform; break;
			case 09: resPos = way07.transform; break;
			case 10: resPos = way08.transform; break;
			case 11: resPos = way09.transform; break;
			case 12: resPos = way10.transform; break;	
			case 13: resPos = way11.transform; break;
			case 14: resPos = way12.transform; break;
			case 15: resPos = way13.transform; break;
			case 16: resPos = way14.transform; break;
			case 17: resPos = way15.transform; break;
			case 18: resPos = way16.transform; break;		
			case 19: resPos = way17.transform; break;
			case 20: resPos = way18.transform; break;								
			case 21: resPos = way19.transform; break;
			case 22: resPos = way20.transform; break;
			case 23: resPos = way21.transform; break;
			case 24: resPos = way22.transform; break;
			case 25: resPos = way23.transform; break;	
			case 26: resPos = way24.transform; break;
			case 27: resPos = way25.transform; break;
			case 28: resPos = way26.transform; break;
			case 29: resPos = way27.transform; break;																				
			case 30: resPos = way28.transform; break;
			case 31: resPos = way29.transform; break;
			case 32: resPos = way29.transform; break;
			case 33: resPos = way29.transform; break;
			case 34: resPos = way29.transform; break;
			case 35: resPos = way29.transform; break;
			case 36: resPos = way29.transform; break;
			case 37: resPos = way29.transform; break;
			case 38: resPos = way29.transform; break;
			case 39: resPos = way38.transform; break;
			case 40: resPos = way38.transform; break;
			case 41: resPos = way39.transform; break;
			case 42: resPos = way40.transform; break;
			case 43: resPos = way41.transform; break;
			case 44: resPos = way42.transform; break;
			case 45: resPos = way43.transform; break;
			case 46: resPos = way44.transform; break;
			case 47: resPos = way45.transform; break;
		}	
		// punto, vuelo, invertido and gravity stay as they were; only position, facing, destino
		// and the rigidbody velocities are reset.
		destino = resPos.position;
		transform.position = destino;
		transform.rotation = resPos.rotation;
		// Clears physics momentum so it does not carry into the respawned car.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;		
	}
	
	public virtual void OnTriggerEnter(Collider disparador)
	{
		string ss = null;
		ss = disparador.gameObject.name;
		// A lap counts only if more than 30 seconds have passed since the last counted one.
		if (ss == "triggerSalida" && triggerTime > 30f)
		{
			vuelta++;
			triggerTime = 0;
		}			
		// Entering any wayN sets punto to N+1 and targets the next waypoint, whatever punto was
		// before; way47 has no entry.
		switch (ss)
		{
			case "way01": destino = way02.transform.position; punto = 2; break;
			case "way02": destino = way03.transform.position; punto = 3; break;
			case "way03": destino = way04.transform.position; punto = 4; break;
			case "way04": destino = way05.transform.position; punto = 5; break;
			case "way05": destino = way06.transform.position; punto = 6; break;	
			// way06 and way11 raise the target to 35; way07 and way12 restore the base and snap
			// the current speed to it.
			case "way06": destino = way07.transform.position; moveSpeed = 35; punto = 7; break;
			case "way07": destino = way08.transform.position; moveSpeed = moveSpeedOrigen; actualSpeed = moveSpeed; punto = 8; break;
			case "way08": destino = way09.transform.position; punto = 9; break;
			case "way09": destino = way10.transform.position; punto = 10; break;
			case "way10": destino = way11.transform.position; punto = 11; break;
			case "way11": destino = way12.transform.position; moveSpeed = 35; punto = 12; break;					
			case "way12": destino = way13.transform.position; moveSpeed = moveSpeedOrigen; actualSpeed = moveSpeed; punto = 13; break;
			case "way13": destino = way14.transform.position; punto = 14; break;
			case "way14": destino = way15.transform.position; punto = 15; break;
			case "way15": destino = way16.transform.position; punto = 16; break;
			case "way16": destino = way17.transform.position; punto = 17; break;
			case "way17": destino = way18.transform.position; punto = 18; break;						
			case "way18": destino = way19.transform.position; moveSpeed = 35; punto = 19; break;
			// way19 starts a flight section: target 50, no ground check, no rollover respawn and
			// no gravity. way27 turns gravity back on and clears invertido, and way28 ends flight.
			case "way19": destino = way20.transform.position; moveSpeed = 50; vuelo = true; invertido = true; punto = 20; rigidbody.useGravity = false; break;
			case "way20": destino = way21.transform.position; punto = 21; break;
			case "way21": destino = way22.transform.position; punto = 22; break;
			case "way22": destino = way23.transform.position; punto = 23; break;
			case "way23": destino = way24.transform.position; punto = 24; break;			
			case "way24": destino = way25.transform.position; punto = 25; break;
			case "way25": destino = way26.transform.position; punto = 26; break;
			case "way26": destino = way27.transform.position; punto = 27; break;
			case "way27": destino = way28.transform.position; moveSpeed = 30; actualSpeed = moveSpeed; invertido = false; punto = 28; rigidbody.useGravity = true; break;
			case "way28": destino = way29.transform.position; moveSpeed = moveSpeedOrigen; actualSpeed = moveSpeed; invertido = false; vuelo = false; punto = 29; break;
			case "way29": destino = way30.transform.position; punto = 30; break;
			case "way30": destino = way31.transform.position; punto = 31; break;
			case "way31": destino = way32.transform.position; punto = 32; break;					
			case "way32": destino = way33.transform.position; punto = 33; break;
			case "way33": destino = way34.transform.position; punto = 34; break;									
			case "way34": destino = way35.transform.position; punto = 35; break;
			case "way35": destino = way36.transform.position; punto = 36; break;		
			case "way36": destino = way37.transform.position; moveSpeed = 25; punto = 37; break;
			// This second flight section keeps gravity on; way43 ends it and slows the car to 25
			// before way44 restores the base speed.
			case "way37": destino = way38.transform.position; moveSpeed = 40; vuelo = true; invertido = true; punto = 38; break;
			case "way38": destino = way39.transform.position; punto = 39; break;					
			case "way39": destino = way40.transform.position; punto = 40; break;					
			case "way40": destino = way41.transform.position; punto = 41; break;										
			case "way41": destino = way42.transform.position; punto = 42; break;					
			case "way42": destino = way43.transform.position; punto = 43; break;										
			case "way43": destino = way44.transform.position; moveSpeed = 25; actualSpeed = moveSpeed; vuelo = false; invertido = false; punto = 44; break;					
			case "way44": destino = way45.transform.position; moveSpeed = moveSpeedOrigen; actualSpeed = moveSpeed; vuelo = false; invertido = false; punto = 45; break;
			case "way45": destino = way46.transform.position; punto = 46; break;
			case "way46": destino = way47.transform.position; punto = 47; break;									
		}
		// Touching this trigger respawns the car through reseteo.
		if (ss == "triggerInferior")
		{
			reseteo();
		}			
		if (ss == "triggerLlegada")
		{
			d.rivalLlego = true;
		}
	}
	/// <summary>
	/// Collisions have no effect here beyond the physics engine's own response.
	/// </summary>
	public virtual void OnCollisionEnter(Collision colisionador)
	{			
	}
	
	
}
