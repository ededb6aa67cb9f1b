/*
 * Drives one rival car around a course of 77 scene objects named way01 to way77, each holding a
 * trigger. Start finds every waypoint by name, gives the car a random body texture, picks its
 * first target from its own object name, and sets a speed from d.nivel plus a random bonus. Each
 * frame, Update eases actualSpeed toward moveSpeed, turns the car toward destino, moves it
 * forward, and drives wheel, flame, smoke and engine-pitch effects. OnTriggerEnter is the only
 * code that advances punto and destino, and it changes moveSpeed for some sections. When the car
 * tips over or touches a trigger named triggerInferior, reseteo puts it back on an earlier
 * waypoint.
 */
using System;
using UnityEngine;
[Serializable]
public class wayPoints51 : MonoBehaviour
{
	/// <summary>
	/// One of these four textures is applied to the car body in texturasCoche, picked by a number
	/// from 1 to 4.
	/// </summary>
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;
	/// <summary>
	/// way01 to way77 are looked up by exact object name in Start; reseteo and OnTriggerEnter read
	/// their transforms, so each name must exist in the scene.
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
	/// <summary>
	/// punto is the number of the waypoint the car is heading for; 77 (totalPoints) marks the
	/// finish and turns acceleration into braking.
	/// </summary>
	private int punto;
	/// <summary>
	/// destino is the world position the car steers toward; it changes only in Start, reseteo and
	/// OnTriggerEnter.
	/// </summary>
	private Vector3 destino;
	private float rotationSpeed;
	private float moveSpeed;
	/// <summary>
	/// moveSpeedR is the base speed without the random bonus; the triggers set moveSpeed as
	/// fractions or multiples of it.
	/// </summary>
	private float moveSpeedR;
	private float moveSpeedOrigen;
	/// <summary>
	/// actualSpeed is the speed used for movement this frame, moved a fixed step per frame toward
	/// moveSpeed.
	/// </summary>
	private float actualSpeed;
	/// <summary>
	/// frenada is the braking rate, in speed units per second, used once punto reaches totalPoints.
	/// </summary>
	private float frenada;
	private float distancia;
	private Vector3 estadoInicio;
	private Vector3 estadoFinal;
	private int totalPoints;
	/// <summary>
	/// rrotacion holds last frame's yaw and nrotacion this frame's; their difference drives the
	/// front-wheel steering angle.
	/// </summary>
	private float rrotacion;
	private float nrotacion;
	private float rposVolante;
	private float anguloRot;
	/// <summary>
	/// ayu is a quarter of the base speed: the cap on the random speed bonus and the lowest speed
	/// the car slows to while airborne.
	/// </summary>
	private float ayu;
	private bool aereo;
	private bool vuelo;
	private bool invertido;
	/// <summary>
	/// vuelta counts accepted passes through way76 on level 19; reseteo takes one back when punto
	/// is 77.
	/// </summary>
	private int vuelta;
	private int totalVueltas;
	/// <summary>
	/// triggerTime counts seconds since Start or since the last accepted way76 pass; way76 is
	/// ignored until it exceeds 30.
	/// </summary>
	private float triggerTime;
	private bool motor;
	/// <summary>
	/// turboActivo and tiempoTurbo time the flame effect: the flames show while tiempoTurbo is
	/// between 1 and 2 seconds and turboActivo is set.
	/// </summary>
	private bool turboActivo;
	private float tiempoTurbo;
	public void Start()
	{
		vuelta = 0;
		triggerTime = 0f;
		turboActivo = false;
		tiempoTurbo = 9f;
		// The four flame renderers start hidden; Update shows them only during the turbo window.
		transform.Find("llama1").renderer.enabled = false;
		transform.Find("llama2").renderer.enabled = false;
		transform.Find("llama3").renderer.enabled = false;
		transform.Find("llama4").renderer.enabled = false;
		motor = false;
		this.texturasCoche();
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
		frenada = 8f;
		anguloRot = 0f;
		invertido = false;
		// Each rival starts aiming at the waypoint that matches its number. For any other name,
		// destino stays the zero vector and punto stays 0.
		string nombre = base.name;
		if (nombre == "Rival01")
		{
			destino = way01.transform.position;
			punto = 1;
		}
		else if (nombre == "Rival02")
		{
			destino = way02.transform.position;
			punto = 2;
		}
		else if (nombre == "Rival03")
		{
			destino = way03.transform.position;
			punto = 3;
		}
		totalPoints = 77;
		// Level 13 uses base speed 12, every other level 13. For example, at level 13 ayu is 3, so
		// moveSpeed ends between 12 and 15.
		if (d.nivel == 13)
		{
			totalVueltas = 1;
			moveSpeed = 12f;
			moveSpeedR = 12f;
		}
		else
		{
			totalVueltas = 2;
			moveSpeed = 13f;
			moveSpeedR = 13f;
		}
		ayu = moveSpeed / 4f;
		moveSpeed += UnityEngine.Random.Range(0f, ayu);
		moveSpeedOrigen = moveSpeed;
		// rotationSpeed is recomputed from actualSpeed every frame in Update, so this value
		// matters only until the first frame.
		rotationSpeed = moveSpeed / 8f;
		// The integer Random.Range excludes its upper bound, so the starting yaw shifts by -15 to
		// 14 degrees.
		float nuevoAngulo = transform.rotation.eulerAngles.y + (float)UnityEngine.Random.Range(-15, 15);
		Quaternion rotacion = transform.rotation;
		Vector3 angulos = rotacion.eulerAngles;
		angulos.y = nuevoAngulo;
		rotacion.eulerAngles = angulos;
		transform.rotation = rotacion;
		// Setting rrotacion equal to nrotacion makes the first frame's steering difference zero.
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		rposVolante = 0f;
		actualSpeed = 0f;
		aereo = false;
		estadoInicio = transform.position;
		estadoFinal = transform.position;
	}
	public void texturasCoche()
	{
		int cocheJugador = d.coche;
		// The float Random.Range can return 4.99, so the floor gives 1 to 4. The loop rolls again
		// while the result equals d.coche, so a rival never shares that texture number.
		int textura = Mathf.FloorToInt(UnityEngine.Random.Range(1f, 4.99f));
		while (cocheJugador == textura)
		{
			textura = Mathf.FloorToInt(UnityEngine.Random.Range(1f, 4.99f));
		}
		// Every MeshRenderer under "carroceria", including that object itself, gets the same
		// texture. Renderer.material gives each renderer its own material instance, so other
		// objects using the shared material keep their look.
		Component[] renderers = transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer));
		int total = renderers.Length;
		for (int i = 0; i < total; i++)
		{
			switch (textura)
			{
			case 1:
				((Renderer)renderers[i]).material.mainTexture = texturaF1;
				break;
			case 2:
				((Renderer)renderers[i]).material.mainTexture = texturaF2;
				break;
			case 3:
				((Renderer)renderers[i]).material.mainTexture = texturaF3;
				break;
			case 4:
				((Renderer)renderers[i]).material.mainTexture = texturaF4;
				break;
			}
		}
	}
	public void Update()
	{
		// The position before moving is stored so that the distance covered this frame can turn
		// the rear wheels and switch the smoke.
		estadoInicio = transform.position;
		triggerTime += Time.deltaTime;
		tiempoTurbo += Time.deltaTime;
		float paso;
		if (d.juego < 2)
		{
			// The engine sound starts once, on the first frame in which d.juego is below 2.
			if (!motor)
			{
				audio.Play();
				motor = true;
			}
			// Speed rises by a fixed 0.3 per frame, not per second, so acceleration time depends
			// on frame rate. Each accelerating frame also resets tiempoTurbo to 1, which keeps the
			// flames hidden until acceleration stops.
			if (!(actualSpeed >= moveSpeed))
			{
				if (punto < totalPoints)
				{
					actualSpeed += 0.3f;
					turboActivo = true;
					tiempoTurbo = 1f;
					if (vuelo)
					{
						actualSpeed = moveSpeed;
					}
				}
			}
			// The 0.4 margin stops the car from flipping between speeding up and slowing down. For
			// example, after way06 halves moveSpeed from 13 to 6.5, about 31 frames of -0.2 bring
			// 13 down to 6.9.
			if (!(actualSpeed <= moveSpeed + 0.4f))
			{
				if (punto < totalPoints)
				{
					actualSpeed -= 0.2f;
				}
			}
			// Past the final waypoint the car brakes at 8 per second, so a speed of 13 reaches
			// zero in about 1.6 seconds. The engine sound and flames then stop.
			if (punto >= totalPoints)
			{
				actualSpeed -= frenada * Time.deltaTime;
				if (!(actualSpeed >= 0f))
				{
					actualSpeed = 0f;
					audio.Stop();
					transform.Find("llama1").renderer.enabled = false;
					transform.Find("llama2").renderer.enabled = false;
					transform.Find("llama3").renderer.enabled = false;
					transform.Find("llama4").renderer.enabled = false;
				}
			}
			// The Slerp fraction grows with speed. At speed 13 and 60 frames per second it is
			// about 0.027 per frame, and a stopped car does not turn.
			rotationSpeed = actualSpeed / 8f;
			paso = rotationSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), paso);
		}
		aereo = false;
		// A downward ray of 1.1 units from "carroceria" that hits nothing marks the car as
		// airborne. While airborne it sheds 0.4 per frame down to ayu and cancels the turbo.
		if (!vuelo && !Physics.Raycast(transform.Find("carroceria").transform.position, -Vector3.up, 1.1f))
		{
			aereo = true;
			turboActivo = false;
			if (!(actualSpeed <= ayu))
			{
				actualSpeed -= 0.4f;
				if (!(actualSpeed >= ayu))
				{
					actualSpeed = ayu;
				}
			}
		}
		// Movement happens outside the d.juego check, so a car already moving keeps going straight
		// at actualSpeed when d.juego is 2 or more.
		transform.position += transform.forward * actualSpeed * Time.deltaTime;
		Vector3 volanteGiro = transform.FindChild("rueda1").transform.localEulerAngles;
		float lacet = 0f;
		nrotacion = transform.rotation.eulerAngles.y;
		// The steering angle is the yaw change since last frame, rounded to hundredths and scaled
		// by 20. For example, a turn of 0.5 degrees gives 10, and 1.2 degrees gives 24.
		volanteGiro.y = Mathf.Round((nrotacion + lacet - rrotacion) * 100f) / 100f;
		volanteGiro.y = volanteGiro.y * 20f;
		// A steering value beyond ±20 counts as a sharp turn. It restarts tiempoTurbo at 0, so the
		// flames show from one to two seconds later.
		if (volanteGiro.y > 20f || !(volanteGiro.y >= -20f))
		{
			turboActivo = true;
			tiempoTurbo = 0f;
		}
		// The flames appear once tiempoTurbo passes 1 second and are hidden again, with
		// turboActivo cleared, once it passes 2.
		if (turboActivo && !(tiempoTurbo <= 1f))
		{
			transform.Find("llama1").renderer.enabled = true;
			transform.Find("llama2").renderer.enabled = true;
			transform.Find("llama3").renderer.enabled = true;
			transform.Find("llama4").renderer.enabled = true;
		}
		if (turboActivo && !(tiempoTurbo <= 2f))
		{
			transform.Find("llama1").renderer.enabled = false;
			transform.Find("llama2").renderer.enabled = false;
			transform.Find("llama3").renderer.enabled = false;
			transform.Find("llama4").renderer.enabled = false;
			turboActivo = false;
		}
		// The steering angle shown on the front wheels is limited to ±30 degrees.
		if (!(volanteGiro.y <= 30f))
		{
			volanteGiro.y = 30f;
		}
		if (!(volanteGiro.y >= -30f))
		{
			volanteGiro.y = -30f;
		}
		volanteGiro.z = 0f;
		transform.FindChild("rueda1").transform.localEulerAngles = volanteGiro;
		transform.FindChild("rueda2").transform.localEulerAngles = volanteGiro;
		estadoFinal = transform.position;
		distancia = Vector3.Distance(estadoInicio, estadoFinal);
		// The rear wheels turn by 2 × distance × 57.29578 degrees each frame; for example, 0.1
		// units moved gives about 11.46 degrees.
		Vector3 giroRueda = Vector3.right * (2f * distancia * 57.29578f);
		transform.FindChild("rueda3").transform.Rotate(giroRueda);
		transform.FindChild("rueda4").transform.Rotate(giroRueda);
		// The front wheels take the same accumulated roll angle through localEulerAngles; one
		// subtraction keeps it near the 0 to 360 range.
		anguloRot += giroRueda.x;
		if (!(anguloRot <= 360f))
		{
			anguloRot -= 360f;
		}
		// The front-wheel angles set a few lines above are overwritten here with roll in x and
		// steering in y.
		volanteGiro = new Vector3(anguloRot, volanteGiro.y, 0f);
		transform.FindChild("rueda1").transform.localEulerAngles = volanteGiro;
		transform.FindChild("rueda2").transform.localEulerAngles = volanteGiro;
		if (aereo)
		{
			// While airborne the engine pitch rises to 1.4, and the smoke is hidden by moving it
			// 1000 units below the car.
			audio.pitch = 1.4f;
			Vector3 humo = transform.Find("SkidSmoke").transform.localPosition;
			humo.y = -1000f;
			transform.Find("SkidSmoke").transform.localPosition = humo;
		}
		else
		{
			audio.pitch = 1f;
			// On the ground, the smoke shows only when the car moved more than 0.2 units this
			// frame, which is 12 units per second at 60 frames per second.
			if (!(distancia <= 0.2f))
			{
				Vector3 humo = transform.Find("SkidSmoke").transform.localPosition;
				humo.y = -0.4f;
				transform.Find("SkidSmoke").transform.localPosition = humo;
			}
			else
			{
				Vector3 humo = transform.Find("SkidSmoke").transform.localPosition;
				humo.y = -1000f;
				transform.Find("SkidSmoke").transform.localPosition = humo;
			}
		}
		if (!invertido)
		{
			// A roll angle strictly between 80 and 280 degrees counts as tipped over. The car's
			// speed is zeroed and it is reset; a roll of 10 or 350 degrees is left alone.
			if (!(transform.localEulerAngles.z <= 80f))
			{
				if (!(transform.localEulerAngles.z >= 280f))
				{
					actualSpeed = 0f;
					volanteGiro.y = 0f;
					this.reseteo();
				}
			}
		}
		// The current yaw becomes next frame's reference for the steering difference.
		rrotacion = nrotacion;
		estadoInicio = transform.position;
	}
	/// <summary>
	/// Puts the car on a checkpoint behind punto, mostly two back (punto 10 goes to way08). punto
	/// itself is not changed, so triggers advance it again. punto must be 1 to 77, or reinicio
	/// stays null.
	/// </summary>
	public void reseteo()
	{
		// reinicio stays null for any punto outside 1 to 77, and reading reinicio.position then
		// throws.
		Transform reinicio = null;
		switch (punto)
		{
		// The first three waypoints all reset to way01, since none lies two behind them.
		case 1:
		case 2:
		case 3:
			reinicio = way01.transform;
			break;
		case 4:
			reinicio = way02.transform;
			break;
		case 5:
			reinicio = way03.transform;
			break;
		case 6:
			reinicio = way04.transform;
			break;
		case 7:
			reinicio = way05.transform;
			break;
		case 8:
			reinicio = way06.transform;
			break;
		case 9:
			reinicio = way07.transform;
			break;
		case 10:
			reinicio = way08.transform;
			break;
		case 11:
			reinicio = way09.transform;
			break;
		case 12:
			reinicio = way10.transform;
			break;
		case 13:
			reinicio = way11.transform;
			break;
		case 14:
			reinicio = way12.transform;
			break;
		case 15:
			reinicio = way13.transform;
			break;
		case 16:
			reinicio = way14.transform;
			break;
		case 17:
			reinicio = way15.transform;
			break;
		case 18:
			reinicio = way16.transform;
			break;
		case 19:
			reinicio = way17.transform;
			break;
		case 20:
			reinicio = way18.transform;
			break;
		case 21:
			reinicio = way19.transform;
			break;
		case 22:
			reinicio = way20.transform;
			break;
		case 23:
			reinicio = way21.transform;
			break;
		case 24:
			reinicio = way22.transform;
			break;
		case 25:
			reinicio = way23.transform;
			break;
		case 26:
			reinicio = way24.transform;
			break;
		case 27:
			reinicio = way25.transform;
			break;
		case 28:
			reinicio = way26.transform;
			break;
		case 29:
			reinicio = way27.transform;
			break;
		case 30:
			reinicio = way28.transform;
			break;
		case 31:
		// Every punto from 31 to 38 resets to way29, and 39 and 40 reset to way38, so the car can
		// go back several waypoints instead of two.
		case 32:
		case 33:
		case 34:
		case 35:
		case 36:
		case 37:
		case 38:
			reinicio = way29.transform;
			break;
		case 39:
		case 40:
			reinicio = way38.transform;
			break;
		case 41:
			reinicio = way39.transform;
			break;
		case 42:
			reinicio = way40.transform;
			break;
		case 43:
			reinicio = way41.transform;
			break;
		case 44:
			reinicio = way42.transform;
			break;
		case 45:
			reinicio = way43.transform;
			break;
		case 46:
			reinicio = way44.transform;
			break;
		case 47:
			reinicio = way45.transform;
			break;
		case 48:
			reinicio = way46.transform;
			break;
		case 49:
			reinicio = way47.transform;
			break;
		case 50:
			reinicio = way48.transform;
			break;
		case 51:
			reinicio = way49.transform;
			break;
		case 52:
			reinicio = way50.transform;
			break;
		case 53:
			reinicio = way51.transform;
			break;
		case 54:
			reinicio = way52.transform;
			break;
		case 55:
			reinicio = way53.transform;
			break;
		case 56:
			reinicio = way54.transform;
			break;
		case 57:
			reinicio = way55.transform;
			break;
		case 58:
			reinicio = way56.transform;
			break;
		case 59:
			reinicio = way57.transform;
			break;
		case 60:
			reinicio = way58.transform;
			break;
		case 61:
			reinicio = way59.transform;
			break;
		case 62:
			reinicio = way60.transform;
			break;
		case 63:
			reinicio = way61.transform;
			break;
		case 64:
			reinicio = way62.transform;
			break;
		case 65:
			reinicio = way63.transform;
			break;
		case 66:
			reinicio = way64.transform;
			break;
		case 67:
			reinicio = way65.transform;
			break;
		case 68:
			reinicio = way66.transform;
			break;
		case 69:
			reinicio = way67.transform;
			break;
		case 70:
			reinicio = way68.transform;
			break;
		case 71:
			reinicio = way69.transform;
			break;
		case 72:
			reinicio = way70.transform;
			break;
		case 73:
			reinicio = way71.transform;
			break;
		case 74:
			reinicio = way72.transform;
			break;
		case 75:
			reinicio = way73.transform;
			break;
		case 76:
			reinicio = way74.transform;
			break;
		case 77:
			reinicio = way74.transform;
			// The lap way76 counted is taken back, as the car passes way76 again.
			vuelta--;
			break;
		}
		// Aiming at the reset waypoint's own position leaves the next trigger it touches to set
		// the following target.
		destino = reinicio.position;
		transform.position = destino;
		transform.rotation = reinicio.rotation;
		// Clearing both rigidbody velocities stops momentum from before the reset from carrying
		// over.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	public void OnTriggerEnter(Collider disparador)
	{
		// Only the collider's object name matters here. Each wayNN trigger sets destino to the
		// next waypoint and punto to NN + 1, so triggers must be reached in order for punto to
		// match the car's place.
		string nombre = disparador.gameObject.name;
		switch (nombre)
		{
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
			// Some triggers change moveSpeed to slow or speed the car on the next section; for
			// example, with a base of 13, way06 sets 6.5 and way09 restores 13. Setting it from
			// moveSpeedR drops the random bonus from Start.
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
			// way49 sets four times the base speed, 52 for a base of 13. Update then adds 0.3 per
			// frame until actualSpeed reaches that.
			moveSpeed = moveSpeedR * 4f;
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
			moveSpeed = moveSpeedR * 2f;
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
		case "way76":
			// On level 13 the first pass through way76 after 30 seconds finishes the race: the
			// target becomes way77, punto becomes 77, and d.rivalLlego is set.
			if (d.nivel == 13 && !(triggerTime <= 30f))
			{
				destino = way77.transform.position;
				punto = 77;
				triggerTime = 0f;
				d.rivalLlego = true;
			}
			// On level 19 each pass through way76 more than 30 seconds after the last one counts a
			// lap. The first lap sends the car back to way01, and the second finishes it. On any
			// other d.nivel this case changes nothing.
			if (d.nivel == 19 && !(triggerTime <= 30f))
			{
				vuelta++;
				triggerTime = 0f;
				if (vuelta == 1)
				{
					destino = way01.transform.position;
					punto = 1;
				}
				if (vuelta == 2)
				{
					destino = way77.transform.position;
					d.rivalLlego = true;
					punto = 77;
				}
			}
			break;
		}
		// Touching an object named triggerInferior resets the car, but unlike the tip-over reset
		// in Update, actualSpeed is not zeroed first.
		if (nombre == "triggerInferior")
		{
			this.reseteo();
		}
	}
}
