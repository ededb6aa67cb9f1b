/*
 * Drives a computer-controlled car along a chain of scene objects named way01 to way30, steering
 * toward one target point at a time. Start looks the waypoints up by name, randomizes speed,
 * heading and body texture, and aims at way01. Each frame Update adjusts actualSpeed, turns toward
 * destino, moves the transform forward, animates the wheels and toggles the four llama renderers.
 * OnTriggerEnter advances destino and punto as waypoint triggers are entered. reseteo moves the
 * car back to an earlier waypoint chosen from punto. The way fields are null until Start has run,
 * so Update, reseteo and OnTriggerEnter depend on it having run first.
 */
using System;
using UnityEngine;

[Serializable]
public class wayPoints30 : MonoBehaviour
{
    public Texture2D texturaF1;
    public Texture2D texturaF2;
    public Texture2D texturaF3;
    public Texture2D texturaF4;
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
	/// <summary>
	/// Number of the waypoint currently aimed at, from 1 to 30; once it reaches totalPoints, Update
	/// stops accelerating and brakes to a halt.
	/// </summary>
	int punto;
	Vector3 destino;
	float rotationSpeed;
	float moveSpeed;
	float moveSpeedOrigen;
	float actualSpeed;
	float frenada;
	float distancia;
	Vector3 estadoInicio;
	Vector3 estadoFinal;
	int totalPoints;
	/// <summary>
	/// rrotacion holds the previous frame's yaw and nrotacion the current one; their difference
	/// drives the front-wheel steer angle.
	/// </summary>
	float rrotacion, nrotacion;
	float rposVolante;
	/// <summary>
	/// Accumulated rolling angle of the front wheels in degrees, wrapped back after passing 360.
	/// </summary>
	float anguloRot;
	float ayu;
	bool aereo;
	bool vuelo;
	bool invertido;
	float triggerTime;
	bool motor;
	bool turboActivo;
	/// <summary>
	/// Seconds since the flame timer was last reset; starting at 9 keeps it past both flame
	/// thresholds until something resets it.
	/// </summary>
	float tiempoTurbo;

	public virtual void Start ()
	{
		triggerTime = 0;
		turboActivo = false;
		tiempoTurbo=9;
		transform.Find("llama1").renderer.enabled = false;
		transform.Find("llama2").renderer.enabled = false;
		transform.Find("llama3").renderer.enabled = false;
		transform.Find("llama4").renderer.enabled = false;
		motor = false;
		texturasCoche();
		// GameObject.Find returns null for a missing name, and the dereference of way01 below
		// would then throw.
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
		moveSpeed = 11;
		frenada = 9;
		anguloRot = 0;
		invertido = false;
		destino = way01.transform.position;
		punto = 1;
		totalPoints = 30;
		// With moveSpeed 11, ayu is 2.75, so the target speed lands between 11 and 13.75; ayu is
		// reused in Update as the floor for speed while airborne.
		ayu = moveSpeed/4;
		moveSpeed += UnityEngine.Random.Range(0, ayu);
		moveSpeedOrigen = moveSpeed;
		rotationSpeed = moveSpeed/8;
		// The int overload of Random.Range excludes its upper bound, so the offset is a whole
		// number from -15 to 14 degrees.
		float giroInicial = transform.rotation.eulerAngles.y + UnityEngine.Random.Range (-15, 15);
		Quaternion rotacion = transform.rotation;
		Vector3 angulos = rotacion.eulerAngles;
		angulos.y = giroInicial;
		rotacion.eulerAngles = angulos;
		transform.rotation = rotacion;
		// Seeding rrotacion with the same yaw makes the first frame's steering difference zero.
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		rposVolante=0;
		actualSpeed=0;
		aereo = false;
		estadoInicio = transform.position;
		estadoFinal = transform.position;
	}
	public virtual void  texturasCoche ()
	{	
		int quehay = d.coche;
		// Flooring a float from 1 to 4.99 gives an integer 1 to 4; the loop redraws until it
		// differs from d.coche, and exits on the first draw if d.coche is outside that range.
		int quevoy = Mathf.FloorToInt(UnityEngine.Random.Range(1,4.99f));
		while (quehay==quevoy)quevoy = Mathf.FloorToInt(UnityEngine.Random.Range(1,4.99f));
		Component[] carrocerias = transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer));
		// Each MeshRenderer found under carroceria gets the same chosen texture; a value outside 1
		// to 4 leaves the materials unchanged.
		foreach (Renderer carroceria in carrocerias)
		{
			switch(quevoy)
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
	public virtual void  Update ()
	{
		Vector3 angulorot;
		Vector3 volante;
		// Recorded before the car moves so distancia measures only this frame's travel.
		estadoInicio = transform.position;
		triggerTime += Time.deltaTime;
		tiempoTurbo += Time.deltaTime;
		// Speed control and steering run only while d.juego is below 2; the forward move further
		// down still applies whatever actualSpeed holds.
		if (d.juego < 2) 
		{
			if(!motor)
			{
				audio.Play();
				motor=true;
			}
			// Adds 0.3 per frame. Holding tiempoTurbo at 1 keeps the flames off while
			// accelerating; once acceleration stops the timer passes 1 and they show until it
			// passes 2.
			if(actualSpeed<moveSpeed && punto < totalPoints)
			{
				actualSpeed+=0.3f;
				turboActivo=true;
				tiempoTurbo = 1f;
				if(vuelo)actualSpeed = moveSpeed;
			}
			// Speed more than 0.4 above the target is trimmed by 0.2 per frame.
			if (actualSpeed > moveSpeed + 0.4f && punto < totalPoints) actualSpeed-=0.2f;
			if(punto>=totalPoints)
			{
				// Braking at 9 units per second squared brings a car at 13 to a stop in about 1.4
				// seconds, then silences the engine and hides the flames.
				actualSpeed-= frenada * Time.deltaTime;
				if(actualSpeed<0)
				{
					actualSpeed=0;
					audio.Stop();
					transform.Find("llama1").renderer.enabled = false;
					transform.Find("llama2").renderer.enabled = false;
					transform.Find("llama3").renderer.enabled = false;
					transform.Find("llama4").renderer.enabled = false;
				}
			}
			// Turn rate scales with speed: at 12 units per second the slerp fraction is 1.5 times
			// deltaTime, about 0.025 at 60 frames per second.
			rotationSpeed=actualSpeed/8;
			float s;
			s = rotationSpeed * Time.deltaTime;
			transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, UnityEngine.Quaternion.LookRotation(destino-transform.position), s);
		}
		RaycastHit hit = new RaycastHit();
		aereo = false;
		// A downward ray of length 1.1 from carroceria that hits nothing marks the car airborne;
		// speed then drops 0.4 per frame but not below ayu.
		if(!vuelo && !Physics.Raycast(transform.Find("carroceria").transform.position, - Vector3.up, out hit, 1.1f))
		{
			aereo = true;
			turboActivo=false;
			if(actualSpeed>ayu)
			{
				actualSpeed-=0.4f;
				if(actualSpeed<ayu)actualSpeed=ayu;
			}
		}
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;
		volante = transform.Find("rueda1").transform.localEulerAngles;
		float volanteVis = 0f;
		nrotacion = transform.rotation.eulerAngles.y;
		// The yaw change since last frame is rounded to two decimals and scaled by 20, so turning
		// 0.8 degrees in a frame gives 16; more than one degree exceeds 20 and restarts the flame
		// timer.
		volante.y = Mathf.Round((nrotacion+volanteVis- rrotacion)*100) / 100;
		volante.y = volante.y * 20;
		if(volante.y>20 || volante.y<-20)
		{
			turboActivo=true;
			tiempoTurbo=0;
		}
		if(turboActivo && tiempoTurbo > 1)
		{
			transform.Find("llama1").renderer.enabled = true;
			transform.Find("llama2").renderer.enabled = true;
			transform.Find("llama3").renderer.enabled = true;
			transform.Find("llama4").renderer.enabled = true;
		}
		if(turboActivo && tiempoTurbo > 2)
		{
			transform.Find("llama1").renderer.enabled = false;
			transform.Find("llama2").renderer.enabled = false;
			transform.Find("llama3").renderer.enabled = false;
			transform.Find("llama4").renderer.enabled = false;
			turboActivo=false;
		}
		// Clamp the steer to plus or minus 20 degrees before applying it to the front wheels.
		if(volante.y > 20)volante.y = 20;
		if(volante.y < -20)volante.y = -20;
		volante.z = 0;
		transform.FindChild("rueda1").transform.localEulerAngles = volante;
		transform.FindChild("rueda2").transform.localEulerAngles = volante;
		estadoFinal = transform.position;
		distancia = Vector3.Distance(estadoInicio, estadoFinal);
		// Moving 2 times distancia radians matches a wheel radius of 0.5; travelling 0.2 units
		// rotates the wheels about 22.9 degrees.
		angulorot = Vector3.right * (2 * distancia * (180 / (Mathf.PI *1)));
		transform.FindChild("rueda3").transform.Rotate(angulorot);
		transform.FindChild("rueda4").transform.Rotate(angulorot);
		anguloRot += angulorot.x;
		if(anguloRot > 360)anguloRot = anguloRot - 360;
		// Combines the rolling angle with the steer so the front wheels both spin and turn,
		// replacing the steer-only angles set above.
		volante = new Vector3(anguloRot, volante.y, 0);
		transform.FindChild("rueda1").transform.localEulerAngles = volante;
		transform.FindChild("rueda2").transform.localEulerAngles = volante;
		// A higher engine pitch is used while airborne.
		if(aereo)
			audio.pitch = 1.4f;
		else
			audio.pitch = 1;
		// A local roll between 80 and 280 degrees counts as tipped over; the car is stopped and
		// moved back with reseteo.
		if(!invertido)
			if(transform.localEulerAngles.z > 80)
			if(transform.localEulerAngles.z < 280)
		{	
			actualSpeed=0;
			volante.y = 0;
			reseteo();
		}
		// Stores this frame's yaw for the next frame's steering difference.
		rrotacion = nrotacion;
		estadoInicio = transform.position;
	}
	public virtual void  reseteo ()
	{
		// Picks the waypoint two behind the target, so punto 10 puts the car at way08, with punto
		// 1 to 3 all using way01; a punto outside 1 to 31 leaves waypunto null and the dereference
		// below throws.
		Transform waypunto=null;
		switch (punto)
		{
		case 1:
			waypunto = way01.transform;;
			break;
		case 2:
			waypunto = way01.transform;;
			break;
		case 3:
			waypunto = way01.transform;;
			break;
		case 4:
			waypunto = way02.transform;;
			break;
		case 5:
			waypunto = way03.transform;;
			break;
		case 6:
			waypunto = way04.transform;;
			break;
		case 7:
			waypunto = way05.transform;;
			break;
		case 8:
			waypunto = way06.transform;;
			break;
		case 9:
			waypunto = way07.transform;;
			break;
		case 10:
			waypunto = way08.transform;;
			break;
		case 11:
			waypunto = way09.transform;;
			break;
		case 12:
			waypunto = way10.transform;;
			break;
		case 13:
			waypunto = way11.transform;;
			break;
		case 14:
			waypunto = way12.transform;;
			break;
		case 15:
			waypunto = way13.transform;;
			break;
		case 16:
			waypunto = way14.transform;;
			break;
		case 17:
			waypunto = way15.transform;;
			break;
		case 18:
			waypunto = way16.transform;;
			break;
		case 19:
			waypunto = way17.transform;;
			break;
		case 20:
			waypunto = way18.transform;;
			break;
		case 21:
			waypunto = way19.transform;;
			break;
		case 22:
			waypunto = way20.transform;;
			break;
		case 23:
			waypunto = way21.transform;;
			break;
		case 24:
			waypunto = way22.transform;;
			break;
		case 25:
			waypunto = way23.transform;;
			break;
		case 26:
			waypunto = way24.transform;;
			break;
		case 27:
			waypunto = way25.transform;;
			break;
		case 28:
			waypunto = way26.transform;;
			break;
		case 29:
			waypunto = way27.transform;;
			break;
		case 30:
			waypunto = way28.transform;;
			break;
		case 31:
			waypunto = way29.transform;;
			break;
		}	
		// destino becomes the reset waypoint itself and punto is left as it was; position,
		// rotation and rigidbody motion are all reset.
		destino= waypunto.position;
		transform.position = destino;
		transform.rotation = waypunto.rotation;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	public virtual void  OnTriggerEnter (Collider disparador)
	{
		string micolision;
		// Names are matched exactly; entering waypoint N aims at N+1 and sets punto to N+1, so
		// re-entering an earlier waypoint moves punto back.
		micolision = disparador.gameObject.name;
		if (micolision == "way01")
		{
			destino = way02.transform.position;
			punto = 2;
		}
		else if (micolision == "way02")
		{
			destino = way03.transform.position;
			punto = 3;
		}
		else if (micolision == "way03")
		{
			destino = way04.transform.position;
			punto = 4;
		}
		else if (micolision == "way04")
		{
			destino = way05.transform.position;
			punto = 5;
		}
		else if (micolision == "way05")
		{
			destino = way06.transform.position;
			punto = 6;
		}
		else if (micolision == "way06")
		{
			destino = way07.transform.position;
			punto = 7;
		}
		else if (micolision == "way07")
		{
			destino = way08.transform.position;
			punto = 8;
		}
		else if (micolision == "way08")
		{
			destino = way09.transform.position;
			punto = 9;
		}
		else if (micolision == "way09")
		{
			destino = way10.transform.position;
			punto = 10;
		}
		else if (micolision == "way10")
		{
			destino = way11.transform.position;
			punto = 11;
		}
		else if (micolision == "way11")
		{
			destino = way12.transform.position;
			punto = 12;
		}
		else if (micolision == "way12")
		{
			destino = way13.transform.position;
			punto = 13;
		}
		else if (micolision == "way13")
		{
			destino = way14.transform.position;
			punto = 14;
		}
		else if (micolision == "way14")
		{
			destino = way15.transform.position;
			punto = 15;
		}
		else if (micolision == "way15")
		{
			destino = way16.transform.position;
			punto = 16;
		}
		else if (micolision == "way16")
		{
			destino = way17.transform.position;
			punto = 17;
		}
		else if (micolision == "way17")
		{
			destino = way18.transform.position;
			punto = 18;
		}
		else if (micolision == "way18")
		{
			destino = way19.transform.position;
			punto = 19;
		}
		else if (micolision == "way19")
		{
			destino = way20.transform.position;
			punto = 20;
		}
		else if (micolision == "way20")
		{
			destino = way21.transform.position;
			punto = 21;
		}
		else if (micolision == "way21")
		{
			destino = way22.transform.position;
			punto = 22;
		}
		else if (micolision == "way22")
		{
			destino = way23.transform.position;
			punto = 23;
		}
		else if (micolision == "way23")
		{
			destino = way24.transform.position;
			punto = 24;
		}
		else if (micolision == "way24")
		{
			destino = way25.transform.position;
			punto = 25;
		}
		else if (micolision == "way25")
		{
			destino = way26.transform.position;
			punto = 26;
		}
		else if (micolision == "way26")
		{
			destino = way27.transform.position;
			punto = 27;
		}
		else if (micolision == "way27")
		{
			destino = way28.transform.position;
			punto = 28;
		}
		else if (micolision == "way28")
		{
			destino = way29.transform.position;
			punto = 29;
		}
		else if (micolision == "way29")
		{
			// way29 is the last branch, and setting punto to 30 equals totalPoints, which starts
			// braking in Update.
			destino = way30.transform.position;
			punto = 30;
		}
		// These checks stand apart from the waypoint chain: triggerLlegada sets d.rivalLlego and
		// triggerInferior sends the car back through reseteo.
		if(micolision == "triggerLlegada")
			d.rivalLlego = true;
		if(micolision == "triggerInferior")
			reseteo();
	}
}
