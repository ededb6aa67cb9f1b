/*
 * Drives a car GameObject through a chain of scene objects named way01 to way97. Start looks the
 * waypoints up by name. Update turns the car toward destino and moves it forward each frame.
 * OnTriggerEnter retargets destino and punto to the next waypoint when the car enters a waypoint's
 * trigger, and some waypoints also change moveSpeed, vuelo, invertido and gravity, flags that
 * Update reads for acceleration, the ground check and the flip check. A flip or a hit on
 * triggerInferior calls reseteo, which puts the car back on an earlier waypoint chosen from punto.
 * vuelta counts passes through triggerSalida; after the last lap way95 routes the car to way96 and
 * way97, Update brakes it to a stop, and the exit trigger sets d.rivalLlego.
 */
using UnityEngine;

[System.Serializable]
public class wayPoints41 : MonoBehaviour
{
		/// <summary>
		/// texturasCoche applies one of these four body textures, drawn at random and never equal
		/// to d.coche when that holds 1 to 4.
		/// </summary>
		public Texture2D texturaF1;
		public Texture2D texturaF2;
		public Texture2D texturaF3;
		public Texture2D texturaF4;

		/// <summary>
		/// Filled by name in Start. wayNN is the target while punto equals NN, so the number in
		/// each scene object's name must match; a renamed or missing object leaves its field null.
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
		GameObject way78;
		GameObject way79;
		GameObject way80;
		GameObject way81;
		GameObject way82;
		GameObject way83;
		GameObject way84;
		GameObject way85;
		GameObject way86;
		GameObject way87;
		GameObject way88;
		GameObject way89;
		GameObject way90;
		GameObject way91;
		GameObject way92;
		GameObject way93;
		GameObject way94;
		GameObject way95;
		GameObject way96;
		GameObject way97;
	
		/// <summary>
		/// punto is the index of the waypoint being driven to. It runs 1 to 96 during laps and
		/// reaches 97 only after the last lap. reseteo has no case for 0.
		/// </summary>
		int punto;
		/// <summary>
		/// World position the car steers toward. It is normally the waypoint matching punto, and
		/// after reseteo it is the reset waypoint's own position.
		/// </summary>
		Vector3 destino;
		/// <summary>
		/// Recomputed every movement frame as actualSpeed / 8 and used as the per-second Slerp
		/// factor.
		/// </summary>
		float rotationSpeed;
		/// <summary>
		/// Cruise speed that actualSpeed is pulled toward; waypoint triggers raise or lower it for
		/// sections and restore moveSpeedOrigen afterwards.
		/// </summary>
		float moveSpeed;
		/// <summary>
		/// Per-car base speed: 15.2 plus a random bonus up to ayu, kept so sections can reset
		/// moveSpeed to it.
		/// </summary>
		float moveSpeedOrigen;
		/// <summary>
		/// Speed actually applied along transform.forward, in units per second.
		/// </summary>
		float actualSpeed;
		/// <summary>
		/// Braking rate, in units per second lost each second, once punto reaches totalPoints.
		/// </summary>
		float frenada;
		float distancia;

		/// <summary>
		/// Positions before and after the frame's move; their distance becomes distancia, which
		/// drives the wheel spin.
		/// </summary>
		Vector3 estadoInicio;
		Vector3 estadoFinal;
		/// <summary>
		/// Reaching this punto stops acceleration and starts the final braking.
		/// </summary>
		int totalPoints;
		/// <summary>
		/// Yaw at the end of the previous frame; its difference from nrotacion is the per-frame
		/// turn used for front-wheel steering.
		/// </summary>
		float rrotacion;
		float nrotacion;
		float rposVolante;
		float anguloRot;
		/// <summary>
		/// A quarter of the starting moveSpeed (3.8 for 15.2). It is both the width of the random
		/// speed bonus and the lowest speed an airborne car is slowed to.
		/// </summary>
		float ayu;
		/// <summary>
		/// True only for a frame in which the downward ray finds no ground; it raises the engine
		/// pitch to 1.4.
		/// </summary>
		bool aereo;
		/// <summary>
		/// Set inside certain sections; it skips the ground check and makes acceleration jump
		/// straight to moveSpeed.
		/// </summary>
		bool vuelo;
		/// <summary>
		/// While true the flip check in Update is skipped, so the car may roll past 80 degrees
		/// without reseteo.
		/// </summary>
		bool invertido;
		/// <summary>
		/// Count of passes through triggerSalida, compared with totalVueltas to choose between
		/// another lap and the finish route.
		/// </summary>
		int vuelta;
		int totalVueltas;
		/// <summary>
		/// Seconds since the last counted triggerSalida pass. A pass counts only after more than 30
		/// seconds, so lingering in or re-entering that trigger does not add laps.
		/// </summary>
		float triggerTime;
		/// <summary>
		/// Set once the engine audio has started so Play is called only once.
		/// </summary>
		bool motor;
		/// <summary>
		/// turboActivo and tiempoTurbo time the flame objects: they show once tiempoTurbo passes 1
		/// and hide again past 2.
		/// </summary>
		bool turboActivo;
		float tiempoTurbo;
	
		public virtual void  Start ()
		{
					vuelta = 0;
		// Pushes topesLlegada 1000 units down; way83 raises it back to y = 0 on the final lap.
		int hh = (-1000);
		Vector3 tch = GameObject.Find("topesLlegada").transform.position;
		tch.y = hh;
		GameObject.Find("topesLlegada").transform.position = tch;
		// Starting at zero means the first triggerSalida pass counts only after 30 seconds.
		triggerTime = 0;
		turboActivo = false;
		// At 9 the timer is already past both flame thresholds, so nothing shows until a trigger
		// resets it.
		tiempoTurbo = 9;
		this.transform.Find("llama1").renderer.enabled = false;
		this.transform.Find("llama2").renderer.enabled = false;
		this.transform.Find("llama3").renderer.enabled = false;
		this.transform.Find("llama4").renderer.enabled = false;
		motor = false;
		texturasCoche ();
		// Every waypoint must exist in the scene at Start, because the switch cases later read
		// .transform from these fields.
		way01 = GameObject.Find ("way01");
				way02 = GameObject.Find ("way02");
				way03 = GameObject.Find ("way03");
				way04 = GameObject.Find ("way04");
				way05 = GameObject.Find ("way05");
				way06 = GameObject.Find ("way06");
				way07 = GameObject.Find ("way07");
				way08 = GameObject.Find ("way08");
				way09 = GameObject.Find ("way09");
				way10 = GameObject.Find ("way10");
				way11 = GameObject.Find ("way11");
				way12 = GameObject.Find ("way12");
				way13 = GameObject.Find ("way13");
				way14 = GameObject.Find ("way14");
				way15 = GameObject.Find ("way15");
				way16 = GameObject.Find ("way16");
				way17 = GameObject.Find ("way17");
				way18 = GameObject.Find ("way18");
				way19 = GameObject.Find ("way19");
				way20 = GameObject.Find ("way20");
				way21 = GameObject.Find ("way21");
				way22 = GameObject.Find ("way22");
				way23 = GameObject.Find ("way23");
				way24 = GameObject.Find ("way24");
				way25 = GameObject.Find ("way25");
				way26 = GameObject.Find ("way26");
				way27 = GameObject.Find ("way27");
				way28 = GameObject.Find ("way28");
				way29 = GameObject.Find ("way29");
				way30 = GameObject.Find ("way30");
				way31 = GameObject.Find ("way31");
				way32 = GameObject.Find ("way32");
				way33 = GameObject.Find ("way33");
				way34 = GameObject.Find ("way34");
				way35 = GameObject.Find ("way35");
				way36 = GameObject.Find ("way36");
				way37 = GameObject.Find ("way37");
				way38 = GameObject.Find ("way38");
				way39 = GameObject.Find ("way39");
				way40 = GameObject.Find ("way40");
				way41 = GameObject.Find ("way41");
				way42 = GameObject.Find ("way42");
				way43 = GameObject.Find ("way43");
				way44 = GameObject.Find ("way44");
				way45 = GameObject.Find ("way45");
				way46 = GameObject.Find ("way46");
				way47 = GameObject.Find ("way47");
				way48 = GameObject.Find ("way48");
				way49 = GameObject.Find ("way49");
				way50 = GameObject.Find ("way50");
				way51 = GameObject.Find ("way51");
				way52 = GameObject.Find ("way52");
				way53 = GameObject.Find ("way53");
				way54 = GameObject.Find ("way54");
				way55 = GameObject.Find ("way55");
				way56 = GameObject.Find ("way56");
				way57 = GameObject.Find ("way57");
				way58 = GameObject.Find ("way58");
				way59 = GameObject.Find ("way59");
				way60 = GameObject.Find ("way60");
				way61 = GameObject.Find ("way61");
				way62 = GameObject.Find ("way62");
				way63 = GameObject.Find ("way63");
				way64 = GameObject.Find ("way64");
				way65 = GameObject.Find ("way65");
				way66 = GameObject.Find ("way66");
				way67 = GameObject.Find ("way67");
				way68 = GameObject.Find ("way68");
				way69 = GameObject.Find ("way69");
				way70 = GameObject.Find ("way70");
				way71 = GameObject.Find ("way71");
				way72 = GameObject.Find ("way72");
				way73 = GameObject.Find ("way73");
				way74 = GameObject.Find ("way74");
				way75 = GameObject.Find ("way75");
				way76 = GameObject.Find ("way76");
				way77 = GameObject.Find ("way77");
				way78 = GameObject.Find ("way78");
				way79 = GameObject.Find ("way79");
				way80 = GameObject.Find ("way80");
				way81 = GameObject.Find ("way81");
				way82 = GameObject.Find ("way82");
				way83 = GameObject.Find ("way83");
				way84 = GameObject.Find ("way84");
				way85 = GameObject.Find ("way85");
				way86 = GameObject.Find ("way86");
				way87 = GameObject.Find ("way87");
				way88 = GameObject.Find ("way88");
				way89 = GameObject.Find ("way89");
				way90 = GameObject.Find ("way90");
				way91 = GameObject.Find ("way91");
				way92 = GameObject.Find ("way92");
				way93 = GameObject.Find ("way93");
				way94 = GameObject.Find ("way94");
				way95 = GameObject.Find ("way95");
				way96 = GameObject.Find ("way96");
				way97 = GameObject.Find ("way97");
			
				moveSpeed = 15.2f;
				frenada = 9;
				anguloRot = 0;
				invertido = false;
			
				// The run begins aimed at way01 with punto 1, which is where OnTriggerEnter's
				// chain starts.
				destino = way01.transform.position;
				punto = 1;
				totalPoints = 96;
		
				// Level 32 runs one lap; every other level runs two.
				if (d.nivel == 32)
			totalVueltas = 1;
		  else
			totalVueltas = 2;
			
				// Example: ayu = 15.2 / 4 = 3.8, so moveSpeed ends between 15.2 and 19.0.
				// Computing ayu before the bonus keeps it independent of the random draw.
				ayu = moveSpeed / 4;
				moveSpeed += Random.Range (0, ayu);
				moveSpeedOrigen = moveSpeed;
				rotationSpeed = moveSpeed / 8;
			
				// Random.Range with int arguments excludes the upper bound, so the starting yaw
				// shifts by a whole number from -15 to 14 degrees.
				var xx = this.transform.rotation.eulerAngles.y + Random.Range (-15, 15);
				// The rotation is copied, edited through eulerAngles and assigned back, because
				// Transform.rotation returns a struct copy.
				var iii = this.transform.rotation;
				var vect = iii.eulerAngles;
				vect.y = xx; 
				iii.eulerAngles = vect; 
				this.transform.rotation = iii;
			
				// Starting both yaw readings equal makes the first frame's steering angle zero.
				nrotacion = this.transform.rotation.eulerAngles.y;
				rrotacion = nrotacion;
				rposVolante = 0;
				actualSpeed = 0;
				aereo = false;
				estadoInicio = this.transform.position;
				estadoFinal = this.transform.position;
		}

	
	
	
	
		public virtual void texturasCoche ()
		{
		int pori = d.coche;
		// Random.Range(1, 4.99f) returns a float, and flooring it gives a whole number from 1 to 4
		// (3.7 → 3). The loop redraws until pre differs from d.coche.
		int pre = Mathf.FloorToInt (Random.Range (1, 4.99f));
		while (pori == pre) {
			pre = Mathf.FloorToInt (Random.Range (1, 4.99f));
		}
			// Every MeshRenderer under carroceria gets the same texture. Assigning through
			// renderer.material gives each renderer its own material instance rather than editing
			// the shared asset.
			Component[] texturasCarroceria = transform.Find("carroceria").GetComponentsInChildren (typeof(MeshRenderer));
			foreach (Renderer renderer in texturasCarroceria) {
				int oo = pre;
				if (oo == 1)
					renderer.material.mainTexture = texturaF1;
				else if (oo == 2)
					renderer.material.mainTexture = texturaF2;
				else if (oo == 3)
					renderer.material.mainTexture = texturaF3;
				else if (oo == 4)
					renderer.material.mainTexture = texturaF4;
			}
		}
	
		public virtual void Update ()
		{
				Vector3 estadoGiroDestino = new Vector3 ();
		
		// Captured before any movement so distancia measures only this frame's travel.
		estadoInicio = this.transform.position;
		// Both timers advance every frame, in any game state.
		triggerTime += Time.deltaTime;
		tiempoTurbo += Time.deltaTime;
				
				// Acceleration, braking and steering run only while d.juego is below 2. The
				// forward move further down runs regardless, so in other states the car keeps its
				// current speed and heading.
				if (d.juego < 2) { //movimiento
			
			//sonido
						if (!motor) {
				
								audio.Play ();
								motor = true;
						}
			//velocidad
						if (actualSpeed < moveSpeed && punto < totalPoints){
								// Speed rises by 0.3 per frame, not per second; going from 17 to a
								// section's 35 takes about 60 frames. Each accelerating frame also
								// pins tiempoTurbo at 1, which keeps the flames off; once
								// acceleration stops, the next frame passes 1 and the flames show
								// for about a second.
								actualSpeed += 0.3f;
				turboActivo = true;
				tiempoTurbo = 1;
			// In vuelo sections the speed jumps to moveSpeed instead of ramping.
			if (vuelo)
				actualSpeed = moveSpeed;
			}
						// Above moveSpeed by more than 0.4, speed drops 0.2 per frame; values
						// within 0.4 above the target are left alone.
						if (actualSpeed > (moveSpeed + 0.4f) && punto < totalPoints)
								actualSpeed -= 0.2f;
			
						// From punto 96 on, the car brakes by frenada per second instead: from 17
						// it stops after about 1.9 seconds, then clamps at zero, stops the engine
						// sound and hides the flames.
						if (punto >= totalPoints) {
								actualSpeed -= frenada * Time.deltaTime;
								if (actualSpeed < 0) {
										actualSpeed = 0;
										audio.Stop ();
					this.transform.Find("llama1").renderer.enabled = false;
					this.transform.Find("llama2").renderer.enabled = false;
					this.transform.Find("llama3").renderer.enabled = false;
					this.transform.Find("llama4").renderer.enabled = false;
								}
						}
			//giro de rueda
						rotationSpeed = actualSpeed / 8;
						float rotationSpeedV;
						// Turn rate follows speed. At actualSpeed 16 and a 0.02 s frame the factor
						// is 16 / 8 × 0.02 = 0.04, so the car covers 4% of the remaining angle
						// toward destino that frame.
						rotationSpeedV = rotationSpeed * Time.deltaTime;
						this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.LookRotation (destino - this.transform.position), rotationSpeedV);
				}
		
				//vuelo
		RaycastHit objeto;
				// Cleared every frame and set again only when the ray misses, so it reflects the
				// current frame alone.
				aereo = false;
				if (!vuelo){
						// The ray starts at carroceria and reaches 1.1 units down. A miss means
						// the car is in the air: turbo is cancelled and speed falls 0.4 per frame
						// to a floor of ayu.
						if (!Physics.Raycast (this.transform.Find("carroceria").transform.position, -Vector3.up, out objeto, 1.1f)) {
								aereo = true;
				turboActivo = false;
								if (actualSpeed > (ayu)) {
										actualSpeed -= 0.4f;
										if (actualSpeed < ayu)
												actualSpeed = ayu;
								}
						}
				}

				//movimiento y rotacion
				this.transform.position += this.transform.forward * actualSpeed * Time.deltaTime;

				float anguloVolante;
		anguloVolante = 0;
				// Starts from rueda1's current local angles; y (steer) is replaced here and x
				// (roll) further down.
				estadoGiroDestino = transform.FindChild ("rueda1").transform.localEulerAngles;
				nrotacion = this.transform.rotation.eulerAngles.y;
		  // rrrr is this frame's yaw change in degrees. Rounded to two decimals and multiplied by
		  // 20 it becomes the steer angle: a 0.6° turn gives 12°, while a 1.5° turn gives 30°,
		  // which restarts the flame timer at 0 and is then clamped to 20. A yaw crossing 0/360
		  // yields a difference near ±360 and is clamped the same way.
		  float rrrr = (nrotacion + anguloVolante - rrotacion);
				estadoGiroDestino.y = Mathf.Round (rrrr * 100) / 100;
				estadoGiroDestino.y *= 20;
				if (estadoGiroDestino.y > (20) || estadoGiroDestino.y < (-20)) {
					turboActivo = true;
					tiempoTurbo = 0;
				}
		// The flame window is 1 < tiempoTurbo ≤ 2. The hide block runs after the show block, so on
		// the frame that passes 2 the flames end hidden and turboActivo is cleared.
		if (turboActivo && (tiempoTurbo > 1)) {
			this.transform.Find("llama1").renderer.enabled = true;
			this.transform.Find("llama2").renderer.enabled = true;
			this.transform.Find("llama3").renderer.enabled = true;
			this.transform.Find("llama4").renderer.enabled = true;
		}
		if (turboActivo && (tiempoTurbo > 2)) {
			this.transform.Find("llama1").renderer.enabled = false;
			this.transform.Find("llama2").renderer.enabled = false;
			this.transform.Find("llama3").renderer.enabled = false;
			this.transform.Find("llama4").renderer.enabled = false;
			turboActivo = false;
		}

				// The clamp comes after the flame check so the unclamped angle can still trigger
				// it.
				if (estadoGiroDestino.y > (20))
								estadoGiroDestino.y = 20;
				if (estadoGiroDestino.y < (-20))
								estadoGiroDestino.y = -20;
				estadoGiroDestino.z = 0;
	
				// Only rueda1 and rueda2 steer; rueda3 and rueda4 only roll.
				transform.FindChild ("rueda1").transform.localEulerAngles = estadoGiroDestino;
				transform.FindChild ("rueda2").transform.localEulerAngles = estadoGiroDestino;

				estadoFinal = this.transform.position;
				// Measured after the move, so it includes this frame's forward step.
				distancia = Vector3.Distance (estadoInicio, estadoFinal);
								
				//calculo de rotacion de llantas
								
				Vector3 angulo = Vector3.right * (2 * distancia * Mathf.Rad2Deg);
				// The roll is 2 × distancia radians turned into degrees, the spin of a radius-0.5
				// wheel covering that distance: 0.25 units give about 28.6°. Rotate is relative,
				// so the rear wheels accumulate it in their own transforms.
				transform.FindChild ("rueda3").transform.Rotate (angulo);
				transform.FindChild ("rueda4").transform.Rotate (angulo);
						// The front wheels take absolute angles, so their roll is tracked here and
						// wrapped by 360 to stay bounded. Setting rueda1 and rueda2 again replaces
						// the steer-only angles above with roll plus steer.
						anguloRot += angulo.x;
						if (anguloRot > 360)
								anguloRot -= 360;
						estadoGiroDestino = new Vector3 (anguloRot, estadoGiroDestino.y, 0);
						transform.FindChild ("rueda1").transform.localEulerAngles = estadoGiroDestino;
						transform.FindChild ("rueda2").transform.localEulerAngles = estadoGiroDestino;
				
				//sonido
						if (aereo)
							audio.pitch = 1.4f;
						else
							audio.pitch = 1f;
				
				//comprobacion de reseteo
				if (!invertido)
						if ((this.transform.localEulerAngles.z > 80) && (this.transform.localEulerAngles.z < 280)) {
								// Outside invertido sections, a local roll (z) between 80 and 280
								// degrees counts as flipped, so speed is zeroed and reseteo puts
								// the car back.
								actualSpeed = 0;
								estadoGiroDestino.y = 0;
								reseteo ();
						}
			
				// Saving yaw and position last makes the next frame's steer and travel measure one
				// frame's change.
				rrotacion = nrotacion;
				estadoInicio = this.transform.position;
		}

		public virtual void reseteo ()
		{        
				// Most punto values map two waypoints back (punto 10 → way08). Every punto inside
				// the stretches 31–38, 71–77 and 89–94 maps to way29, way69 or way87, before those
				// sections. Values 1, 2 and 95–97 map to way94.
				Transform ppos = null;
		switch (punto) {
			case 1:
				ppos = way94.transform;
				break;
			case 2:
				ppos = way94.transform;
				break;	
			case 3:
				ppos = way01.transform;
				break;
			case 4:
				ppos = way02.transform;
				break;	
			case 5:
				ppos = way03.transform;
				break;	
			case 6:
				ppos = way04.transform;
				break;	
			case 7:
				ppos = way05.transform;
				break;
			case 8:
				ppos = way06.transform;
				break;	
			case 9:
				ppos = way07.transform;
				break;	
			case 10:
				ppos = way08.transform;
				break;
			case 11:
				ppos = way09.transform;
				break;	
			case 12:
				ppos = way10.transform;
				break;	
			case 13:
				ppos = way11.transform;
				break;
			case 14:
				ppos = way12.transform;
				break;	
			case 15:
				ppos = way13.transform;
				break;	
			case 16:
				ppos = way14.transform;
				break;	
			case 17:
				ppos = way15.transform;
				break;
			case 18:
				ppos = way16.transform;
				break;	
			case 19:
				ppos = way17.transform;
				break;
			case 20:
				ppos = way18.transform;
				break;
			case 21:
				ppos = way19.transform;
				break;
			case 22:
				ppos = way20.transform;
				break;
			case 23:
				ppos = way21.transform;
				break;
			case 24:
				ppos = way22.transform;
				break;
			case 25:
				ppos = way23.transform;
				break;
			case 26:
				ppos = way24.transform;
				break;
			case 27:
				ppos = way25.transform;
				break;
			case 28:
				ppos = way26.transform;
				break;
			case 29:
				ppos = way27.transform;
				break;
			case 30:
				ppos = way28.transform;
				break;
			case 31:
				ppos = way29.transform;
				break;
			case 32:
				ppos = way29.transform;
				break;
			case 33:
				ppos = way29.transform;
				break;
			case 34:
				ppos = way29.transform;
				break;
			case 35:
				ppos = way29.transform;
				break;
			case 36:
				ppos = way29.transform;
				break;
			case 37:
				ppos = way29.transform;
				break;
			case 38:
				ppos = way29.transform;
				break;
			case 39:
				ppos = way38.transform;
				break;
			case 40:
				ppos = way38.transform;
				break;
			case 41:
				ppos = way39.transform;
				break;
			case 42:
				ppos = way40.transform;
				break;
			case 43:
				ppos = way41.transform;
				break;
			case 44:
				ppos = way42.transform;
				break;
			case 45:
				ppos = way43.transform;
				break;
			case 46:
				ppos = way44.transform;
				break;
			case 47:
				ppos = way45.transform;
				break;
			case 48:
				ppos = way46.transform;
				break;
			case 49:
				ppos = way47.transform;
				break;
			case 50:
				ppos = way48.transform;
				break;
			case 51:
				ppos = way49.transform;
				break;
			case 52:
				ppos = way50.transform;
				break;
			case 53:
				ppos = way51.transform;
				break;
			case 54:
				ppos = way52.transform;
				break;
			case 55:
				ppos = way53.transform;
				break;
			case 56:
				ppos = way54.transform;
				break;
			case 57:
				ppos = way55.transform;
				break;
			case 58:
				ppos = way56.transform;
				break;
			case 59:
				ppos = way57.transform;
				break;
			case 60:
				ppos = way58.transform;
				break;
			case 61:
				ppos = way59.transform;
				break;
			case 62:
				ppos = way60.transform;
				break;
			case 63:
			 	ppos = way61.transform;
				break;
			case 64:
				ppos = way62.transform;
				break;
			case 65:
				ppos = way63.transform;
				break;
			case 66:
				ppos = way64.transform;
				break;
			case 67:
				ppos = way65.transform;
				break;
			case 68:
				ppos = way66.transform;
				break;
			case 69:
				ppos = way67.transform;
				break;
			case 70:
				ppos = way68.transform;
				break;
			case 71:
				ppos = way69.transform;
				break;
			case 72:
				ppos = way69.transform;
				break;
			case 73:
			 	ppos = way69.transform;
				break;
			case 74:
				ppos = way69.transform;
				break;
			case 75:
				ppos = way69.transform;
				break;
			case 76:
				ppos = way69.transform;
				break;
			case 77:
				ppos = way69.transform;
				break;
			case 78:
				ppos = way76.transform;
				break;
			case 79:
				ppos = way78.transform;
				break;
			case 80:
				ppos = way78.transform;
				break;
			case 81:
				ppos = way79.transform;
				break;
			case 82:
				ppos = way80.transform;
				break;
			case 83:
				ppos = way81.transform;
				break;
			case 84:
				ppos = way82.transform;
				break;
			case 85:
				ppos = way83.transform;
				break;
			case 86:
				ppos = way84.transform;
				break;
			case 87:
				ppos = way85.transform;
				break;
			case 88:
				ppos = way86.transform;
				break;	
			case 89:
				ppos = way87.transform;
				break;
			case 90:
				ppos = way87.transform;
				break;
			case 91:
				ppos = way87.transform;
				break;
			case 92:
				ppos = way87.transform;
				break;	
			case 93:
				ppos = way87.transform;
				break;
			case 94:
				ppos = way87.transform;
				break;	
			case 95:
				ppos = way94.transform;
				break;
			case 96:
			case 97:
				ppos = way94.transform;
				break;
			}
		
		// destino becomes the reset point itself and punto stays unchanged, so the next target
		// comes from the next waypoint trigger the car enters. Clearing both rigidbody velocities
		// stops physics momentum from the flip carrying over.
		destino = ppos.position;
			this.transform.position = destino;
			this.transform.rotation = ppos.rotation;
			this.rigidbody.velocity = Vector3.zero;
			this.rigidbody.angularVelocity = Vector3.zero;
		
		}	
		
		public virtual void OnTriggerEnter (Collider disparador)
		{
				string que;
				// Matching is by the entered object's exact name.
				que = disparador.gameObject.name;
		// vuelta is bumped before the switch and before the finish check below, so the pass that
		// completes the last lap sets d.rivalLlego in the same call.
		if (que == "triggerSalida" && triggerTime > 30) {
			vuelta += 1;
			triggerTime = 0;
			}
				// Each wayNN case aims at way(NN+1) and sets punto to NN+1. Entering any waypoint
				// trigger switches the target, even out of order: touching way50 while heading for
				// way45 jumps straight to way51.
				switch (que) {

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
			// way29 to way39 form one section. Speed is 35 on approach, then 50 with vuelo,
			// invertido and gravity off from way30; way38 restores gravity at 30, and way39
			// returns to moveSpeedOrigen. way69 to way79 repeat the pattern.
			moveSpeed = 35f;
						punto = 30;
						break;
				case "way30":
		  destino = way31.transform.position;
			moveSpeed = 50f;
						vuelo = true;
						invertido = true;
						punto = 31;
			this.rigidbody.useGravity = false;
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
			moveSpeed = 30f;
			// actualSpeed is set directly as well, because the per-frame ramp would change it only
			// by 0.2 or 0.3 per frame.
			actualSpeed = moveSpeed;
						invertido = false;
						punto = 39;
			this.rigidbody.useGravity = true;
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
		  destino = way54.transform.position;
			// way53–54, way57–58 and way62–63 are short vuelo stretches at 20 or 22 that keep
			// gravity on and leave invertido false, so the flip check still applies there.
			moveSpeed = 20f;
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
			moveSpeed = 22f;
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
			moveSpeed = 22f;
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
		  destino = way70.transform.position;
			moveSpeed = 35f;
						punto = 70;
						break;
				case "way70":
		  destino = way71.transform.position;
			moveSpeed = 50f;
						vuelo = true;
						invertido = true;
						punto = 71;
			this.rigidbody.useGravity = false;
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
			moveSpeed = 30f;
			actualSpeed = moveSpeed;
						punto = 79;
			this.rigidbody.useGravity = true;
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
		// Runs only on the final lap, for instance with vuelta 1 of 2, and raises topesLlegada
		// from -1000 to y = 0.
		if (vuelta == (totalVueltas - 1)) {
			int hh = 0;
			Vector3 tc = GameObject.Find("topesLlegada").transform.position;
			tc.y = hh;
			GameObject.Find("topesLlegada").transform.position = tc;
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
			// way87 to way94: speed 25, then 40 with vuelo and invertido from way88. This section
			// does not change useGravity.
			moveSpeed = 25f;
						punto = 88;
						break;
				case "way88":
		  destino = way89.transform.position;
			moveSpeed = 40f;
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
			moveSpeed = 25f;
			actualSpeed = moveSpeed;
						invertido = false;
						punto = 95;
						break;
				case "way95":
			// Restores base speed and ends the lap. With vuelta below totalVueltas the car returns
			// to way01 with punto 1; otherwise it heads to way96 with punto 96, which also makes
			// Update start braking.
			moveSpeed = moveSpeedOrigen;
			actualSpeed = moveSpeed;
						invertido = false;
						vuelo = false;
						if (vuelta < totalVueltas) {
								destino = way01.transform.position;
								punto = 1;
						} else {
								destino = way96.transform.position;
								punto = 96;
						}
						break;
				case "way96":
						// Advances to way97 only when vuelta equals totalVueltas; otherwise
						// destino stays at way96.
						if (vuelta == totalVueltas) {
								destino = way97.transform.position;
								punto = 97;
						}
						break;
				}
				
				// Uses the vuelta already incremented above, so the counted pass that reaches
				// totalVueltas reports arrival.
				if (que == "triggerSalida")
						if (vuelta == totalVueltas)
								d.rivalLlego = true;
		// Resets the car as a flip does, but without first zeroing actualSpeed.
		if(que == "triggerInferior")
				reseteo();
		}
		
		public virtual void OnCollisionEnter (Collision colisionador)
		{
		}
		
		public virtual void Main ()
		{
		}

	}
