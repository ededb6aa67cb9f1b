/*
 * Drives a computer-controlled car along scene objects named way01 to way10. Start finds the
 * waypoints, picks a body texture, and randomizes the car's speed and heading. Update steers
 * toward destino with a speed-scaled Slerp, moves the car forward, and animates its wheels, engine
 * pitch and flame renderers from that frame's motion. OnTriggerEnter advances destino and punto
 * each time the car enters the next waypoint trigger. reseteo puts the car back on a waypoint when
 * it rolls over or enters triggerInferior.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class wayPoints10 : MonoBehaviour {
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;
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
	/// <summary>
	/// Index of the waypoint being driven to, starting at 1; reseteo uses it to pick a waypoint,
	/// and once it reaches totalPoints, Update brakes.
	/// </summary>
	private int punto;
	private Vector3 destino;
	private float rotationSpeed;
	private float moveSpeed;
	private float actualSpeed;
	private float frenada;
	private float distancia;
	private Vector3 estadoInicio;
	private Vector3 estadoFinal;
	private int totalPoints;
	/// <summary>
	/// Yaw from the previous frame (rrotacion) and this frame (nrotacion); their difference drives
	/// the front-wheel steering angle and the sharp-turn flames.
	/// </summary>
	private float rrotacion;
	private float nrotacion;
	private float rposVolante;
	private float anguloRot;
	/// <summary>
	/// Lowest speed the car is slowed to while airborne: a quarter of the base moveSpeed, so 2.75
	/// for 11.
	/// </summary>
	private float ayu;
	private bool aereo;
	private bool motor;
	private bool turboActivo;
	/// <summary>
	/// Seconds since the flames were last armed; they are shown while this is between 1 and 2.
	/// </summary>
	private float tiempoTurbo;

	public virtual void Start()
	{
		texturasCoche();
		turboActivo = false;
		tiempoTurbo = 9f;
		transform.Find("llama1").renderer.enabled = false;
		transform.Find("llama2").renderer.enabled = false;
		transform.Find("llama3").renderer.enabled = false;
		transform.Find("llama4").renderer.enabled = false;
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
		moveSpeed = 11f;
		frenada = 5f;
		anguloRot = 0;
		destino = way01.transform.position;
		punto = 1;
		// Level 1 stops at the sixth waypoint; any other level stops at the tenth.
		if (d.nivel == 1) 
		{
			totalPoints = 6;
		}
		else
		{
			totalPoints = 10;
		}
		ayu = moveSpeed / 4;
		// Integer Random.Range excludes its upper bound, so this adds -1, 0 or 1, giving a speed
		// of 10 to 12.
		moveSpeed += UnityEngine.Random.Range(-1, 2);
		rotationSpeed = moveSpeed / 8f;
		// Integer range again, so the start heading turns by -20 to 19 degrees.
		float y = transform.rotation.eulerAngles.y + UnityEngine.Random.Range(-20, 20);
		Quaternion q = transform.rotation;
		Vector3 euler = q.eulerAngles;
		euler.y = y;
		q.eulerAngles = euler;
		transform.rotation = q;
		nrotacion = transform.rotation.eulerAngles.y;
		// Both yaw fields start equal, so the first frame sees no steering.
		rrotacion = nrotacion;
		rposVolante = 0;
		actualSpeed = 0;
		aereo = false;
		estadoInicio = transform.position;
		estadoFinal = transform.position;
	}

	public virtual void texturasCoche()
	{
		int cochePropio = d.coche;
		// Flooring a float in [1, 4.99] gives 1 to 4; the loop rerolls while it equals d.coche, so
		// the chosen variant never matches d.coche.
		int variante = Mathf.FloorToInt(UnityEngine.Random.Range(1, 4.99f));
		while (cochePropio == variante)
		{
			variante = Mathf.FloorToInt(UnityEngine.Random.Range(1, 4.99f));
		}
		Component[] renderers = transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer));
		int i = 0;
		int count = renderers.Length;
		while (i < count)
		{
			if (variante == 1)
			{
				((Renderer)renderers[i]).material.mainTexture = texturaF1;
			}
			else if (variante == 2)
			{
				((Renderer)renderers[i]).material.mainTexture = texturaF2;
			}
			else if (variante == 3)
			{
				((Renderer)renderers[i]).material.mainTexture = texturaF3;
			}
			else if (variante == 4)
			{
				((Renderer)renderers[i]).material.mainTexture = texturaF4;
			}
			i++;
		}
	}

	public virtual void Update()
	{
		RaycastHit raycastHit;
		Vector3 ruedaAngulos;
		Vector3 giroRueda;
		estadoInicio = transform.position;
		tiempoTurbo += Time.deltaTime;
		if (d.juego < 2)
		{
			if (!motor)
			{
				audio.Play();
				motor = true;
			}
			// Adds 0.1 per frame, so the speed-up depends on frame rate. Resetting tiempoTurbo to
			// 1 on every accelerating frame keeps the flames off until acceleration stops; they
			// then show for about a second.
			if (actualSpeed < moveSpeed && punto < totalPoints)
			{
				actualSpeed += 0.1f;
				rotationSpeed = actualSpeed / 10f;
				turboActivo = true;
				tiempoTurbo = 1f;
			}
			// At the last counted waypoint, speed drops by frenada (5) per second; when it reaches
			// 0, the engine sound and flames stop.
			if (punto == totalPoints)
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
			rotationSpeed = actualSpeed / 8f;
			float paso = rotationSpeed * Time.deltaTime;
			// The Slerp factor grows with speed: at 11 and 60 fps it is 11/8/60, about 0.023 of
			// the remaining turn per frame.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), paso);
		}
		aereo = false;
		// No ground within 1.1 below the body counts as airborne. Speed then falls by 0.8 per
		// frame but not below ayu, and the flames are disarmed.
		if (!Physics.Raycast(transform.Find("carroceria").transform.position, -Vector3.up, out raycastHit, 1.1f))
		{
			aereo = true;
			turboActivo = false;
			if (actualSpeed > ayu)
			{
				actualSpeed -= 0.8f;
				if (actualSpeed < ayu)
				{
					actualSpeed = ayu;
				}
			}
		}
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;
		ruedaAngulos = transform.FindChild("rueda1").transform.localEulerAngles;
		float desfase = 0f;
		nrotacion = transform.rotation.eulerAngles.y;
		// Yaw change this frame, rounded to hundredths and scaled by 20. A 0.5 degree turn gives
		// 10 degrees of steer; a 1.2 degree turn gives 24, which arms the flames before being
		// clamped to ±20.
		ruedaAngulos.y = Mathf.Round((nrotacion + desfase - rrotacion) * 100) / 100f;
		ruedaAngulos.y = ruedaAngulos.y * 20f;
		if (ruedaAngulos.y > 20 || ruedaAngulos.y < -20)
		{
			turboActivo = true;
			tiempoTurbo = 0f;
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
		if (ruedaAngulos.y > 20)
		{
			ruedaAngulos.y = 20;
		}
		if (ruedaAngulos.y < -20)
		{
			ruedaAngulos.y = -20;
		}
		ruedaAngulos.z = 0;
		transform.FindChild("rueda1").transform.localEulerAngles = ruedaAngulos;
		transform.FindChild("rueda2").transform.localEulerAngles = ruedaAngulos;
		estadoFinal = transform.position;
		distancia = Vector3.Distance(estadoInicio, estadoFinal);
		// Distance travelled times 2 times degrees per radian; for example, 0.2 units gives about
		// 22.9 degrees of rear-wheel roll.
		giroRueda = Vector3.right * (2 * distancia * 57.29578f);
		transform.FindChild("rueda3").transform.Rotate(giroRueda);
		transform.FindChild("rueda4").transform.Rotate(giroRueda);
		// The accumulated roll is reused for the front wheels, which also carry steering, so their
		// Euler angles are rebuilt from it rather than rotated.
		anguloRot += giroRueda.x;
		if (anguloRot > 360)
		{
			anguloRot -= 360f;
		}
		ruedaAngulos = new Vector3(anguloRot, ruedaAngulos.y, 0f);
		transform.FindChild("rueda1").transform.localEulerAngles = ruedaAngulos;
		transform.FindChild("rueda2").transform.localEulerAngles = ruedaAngulos;
		if (aereo)
		{
			audio.pitch = 1.4f;
		}
		else
		{
			audio.pitch = 1f;
		}
		// A roll angle between 80 and 280 degrees means the car is on its side or upside down.
		if (transform.localEulerAngles.z > 80 && transform.localEulerAngles.z < 280)
		{
			actualSpeed = 0;
			ruedaAngulos.y = 0f;
			reseteo();
		}
		// Stores this frame's yaw for the next frame's steering difference.
		rrotacion = nrotacion;
		estadoInicio = transform.position;
	}

	public virtual void reseteo()
	{
		// This local transform shadows the component's own. The car is placed at the chosen
		// waypoint's position and rotation, destino is set to it, and rigidbody motion is cleared.
		// punto 1 to 3 map to way01, and 4 to 10 map two waypoints back (6 gives way04).
		Transform transform = null;
		switch (punto)
		{
		case 1:
			transform = way01.transform;
			break;
		case 2:
			transform = way01.transform;
			break;
		case 3:
			transform = way01.transform;
			break;
		case 4:
			transform = way02.transform;
			break;
		case 5:
			transform = way03.transform;
			break;
		case 6:
			transform = way04.transform;
			break;
		case 7:
			transform = way05.transform;
			break;
		case 8:
			transform = way06.transform;
			break;
		case 9:
			transform = way07.transform;
			break;
		case 10:
			transform = way08.transform;
			break;
		}
		destino = transform.position;
		this.transform.position = destino;
		this.transform.rotation = transform.rotation;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}

	public virtual void OnTriggerEnter(Collider disparador)
	{
		// Entering wayN aims the car at way(N+1) and sets punto to N+1; way10 has no branch.
		// triggerInferior reruns reseteo, and triggerLlegada sets d.rivalLlego.
		string text = disparador.gameObject.name;
		if (text == "way01")
		{
			destino = way02.transform.position;
			punto = 2;
		}
		else if (text == "way02")
		{
			destino = way03.transform.position;
			punto = 3;
		}
		else if (text == "way03")
		{
			destino = way04.transform.position;
			punto = 4;
		}
		else if (text == "way04")
		{
			destino = way05.transform.position;
			punto = 5;
		}
		else if (text == "way05")
		{
			destino = way06.transform.position;
			punto = 6;
		}
		else if (text == "way06")
		{
			destino = way07.transform.position;
			punto = 7;
		}
		else if (text == "way07")
		{
			destino = way08.transform.position;
			punto = 8;
		}
		else if (text == "way08")
		{
			destino = way09.transform.position;
			punto = 9;
		}
		else if (text == "way09")
		{
			destino = way10.transform.position;
			punto = 10;
		}
		if (text == "triggerInferior")
		{
			reseteo();
		}
		if (text == "triggerLlegada")
		{
			d.rivalLlego = true;
		}
	}
}
