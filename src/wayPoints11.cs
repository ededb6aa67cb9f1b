/*
 * Drives a computer-controlled car along a chain of scene objects named way01 to way31: each frame
 * it turns toward the position in destino and moves forward at actualSpeed, and it brakes to a
 * stop once punto reaches totalPoints. Start looks up the waypoints, picks the point count and top
 * speed from d.nivel with random jitter, and paints the body with a random texture. OnTriggerEnter
 * moves punto and destino on as each waypoint trigger is crossed, and reseteo snaps the car back
 * two waypoints. Update also handles the airborne slowdown, the flame timing, wheel steering and
 * spin, and recovery when the car rolls over.
 */
using UnityEngine;

[System.Serializable]
public class wayPoints11 : MonoBehaviour
{
	/// <summary>
	/// The four body textures; texturasCoche picks one of them by an index from 1 to 4.
	/// </summary>
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;
	
	/// <summary>
	/// Filled by GameObject.Find in Start; a waypoint missing from the scene leaves its field null.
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
	
	
	/// <summary>
	/// Number of the waypoint currently targeted, starting at 1; crossing wayN sets it to N+1.
	/// </summary>
	private int punto;
	Vector3 destino;
	
	private float rotationSpeed;
	float moveSpeed;
	private float actualSpeed;
	/// <summary>
	/// Deceleration per second applied once the last point is reached.
	/// </summary>
	private float frenada;
	float distancia;
	
	/// <summary>
	/// Positions before and after the frame's move; the distance between them sets how far the
	/// wheels spin.
	/// </summary>
	Vector3 estadoInicio;
	Vector3 estadoFinal;
	/// <summary>
	/// When punto equals this value, acceleration stops and braking begins.
	/// </summary>
	int totalPoints;
	
	/// <summary>
	/// Yaw from the previous frame and from this one; their difference becomes the steering angle
	/// shown on rueda1 and rueda2.
	/// </summary>
	float rrotacion;
	float nrotacion;
	float rposVolante;
	float anguloRot;
	/// <summary>
	/// Speed floor while airborne: a quarter of the base speed, taken before the random jitter.
	/// </summary>
	float ayu;
	bool aereo;
	
	bool motor;
	
	bool turboActivo;	
	/// <summary>
	/// Seconds since the flame timer was last set; the flames show while it is between 1 and 2 and
	/// turboActivo is true.
	/// </summary>
	float tiempoTurbo;

	
	
	// Use this for initialization
	void Start () {
		
		texturasCoche();
		
		turboActivo=false;
		tiempoTurbo=9;
		// The flames start hidden; turboActivo is false, so the starting value 9 cannot show them.
		transform.Find("llama1").renderer.enabled=false;
		transform.Find("llama2").renderer.enabled=false;
		transform.Find("llama3").renderer.enabled=false;
		transform.Find("llama4").renderer.enabled=false;
		
		motor=false;
		
		
		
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
		
		
		
		frenada=6;
		anguloRot=0;
		

		destino = way01.transform.position;
		punto = 1;
		
		// Example: d.nivel 3 gives 23 points and speed 10, so ayu becomes 2.5.
		if(d.nivel<6){ totalPoints=23; moveSpeed = 10; }
		else{totalPoints=31; moveSpeed = 12;}
		
		ayu = moveSpeed/4;
		// The integer overload of Random.Range returns -2 to 1, so a base speed of 10 becomes 8 to
		// 11.
		moveSpeed += Random.Range(-2,2);
		rotationSpeed = moveSpeed/8;
		
		
		// Turns the car by a random integer yaw from -20 to 19 degrees; nrotacion and rrotacion
		// are then set equal so the first frame's steering delta is zero.
		Quaternion temporal = transform.rotation;
		Vector3 angles = temporal.eulerAngles;
		angles.y = transform.rotation.eulerAngles.y + Random.Range(-20,20) ;
		temporal.eulerAngles = angles;
		transform.rotation = temporal;		
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		
		rposVolante=0;
		actualSpeed=0;
		aereo = false;
		
		estadoInicio = transform.position;
		estadoFinal = transform.position;
	}
	
	void texturasCoche(){	
		int n1 = d.coche;
			
		// Flooring a float from 1 to 4.99 gives 1 to 4; the loop rerolls while the pick equals
		// d.coche, so the rival never gets texture number d.coche.
		int n2 = Mathf.FloorToInt (Random.Range(1f, 4.99f) );
		while( n1==n2 ){ n2 = Mathf.FloorToInt (Random.Range(1f, 4.99f) ); }
			
		// Each MeshRenderer under carroceria1 gets the same texture; reading mesh.material gives
		// that renderer its own material instance.
		Component[] myMeshArray1 = transform.Find("carroceria1").GetComponentsInChildren(typeof(MeshRenderer));
		foreach(MeshRenderer mesh in myMeshArray1) {
			switch(n2)
			{
		    	case 1:  mesh.material.mainTexture=texturaF1;  break;  
				case 2:  mesh.material.mainTexture=texturaF2;  break;  
				case 3:  mesh.material.mainTexture=texturaF3;  break; 
				case 4:  mesh.material.mainTexture=texturaF4;  break;    
		    	default: break;
			}	
		}
	
	}

	
	void Update () {
		
			estadoInicio = transform.position;
		
		tiempoTurbo += Time.deltaTime;	
		
		// Acceleration and steering run only while d.juego is below 2; the forward move further
		// down runs every frame.
		if(d.juego<2){	
			// The motor flag makes audio.Play run only once.
			if(motor==false){
				audio.Play(); 
				motor=true;
			}
			
			
			
			// Adds 0.1 per frame, so going from 0 to 10 takes 100 frames. Each of these frames
			// resets tiempoTurbo to exactly 1, which fails the check for more than 1 below. The
			// flames therefore appear only after acceleration ends, for about one second.
			if( actualSpeed < moveSpeed){
				if(punto<totalPoints){
					actualSpeed = actualSpeed+0.1f;
					rotationSpeed = actualSpeed/10;
					
					//turbos
					turboActivo = true;
					tiempoTurbo=1;
				}
			}
			
			
			
			// At 6 per second, a speed of 10 reaches zero in about 1.7 seconds; then the engine
			// sound stops and the flames are hidden.
			if(punto==totalPoints){
				actualSpeed = actualSpeed - frenada*Time.deltaTime;
				if(actualSpeed < 0){
					actualSpeed = 0;
					audio.Stop();
					
					//turbo lol
					transform.Find("llama1").renderer.enabled=false;
					transform.Find("llama2").renderer.enabled=false;
					transform.Find("llama3").renderer.enabled=false;
					transform.Find("llama4").renderer.enabled=false;	
				}
			}
			
				
			// The Slerp fraction grows with speed: at 10 it is 1.25 times deltaTime, about 0.02 of
			// the remaining angle per frame at 60 fps. A stopped car does not turn.
			rotationSpeed = actualSpeed/8;
			float step =  rotationSpeed * Time.deltaTime;		
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(destino - transform.position), step);
			
		}
			
		
		//Pruebas sobre suelo aereo
		RaycastHit pruebazapato;
		aereo = false;
		// If nothing lies within 1.1 units below carroceria1, the car counts as airborne. It loses
		// 0.8 per frame, for example 10, 9.2, 8.4 and so on, until it reaches the ayu floor, and
		// the flames are cancelled.
		if(!Physics.Raycast(transform.Find("carroceria1").transform.position, -Vector3.up, out pruebazapato, 1.1f)){
			aereo=true;
			
			turboActivo = false;
			if(actualSpeed>ayu){
				actualSpeed = actualSpeed-0.8f;
				if(actualSpeed<ayu){ actualSpeed=ayu; }
			}
		}
		
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;	

		
		
		
		Vector3 temporalR = transform.FindChild("rueda1").transform.localEulerAngles;	
		
		float anguloGiro=0;
		nrotacion = transform.rotation.eulerAngles.y;
		// The yaw change is rounded to two decimals and scaled by 20, so a 0.5 degree turn in one
		// frame gives 10 degrees of steering. A change beyond 1 degree starts the flame timer at
		// 0, so the flames appear one second later.
		temporalR.y = Mathf.Round( (nrotacion + anguloGiro -rrotacion)*100 ) /100;
		temporalR.y = temporalR.y*20;
		if(temporalR.y>20 || temporalR.y<-20){
					turboActivo = true;
					tiempoTurbo=0;
		}
		
		
		//turbos
		if(turboActivo==true && tiempoTurbo>1){
			transform.Find("llama1").renderer.enabled=true;
			transform.Find("llama2").renderer.enabled=true;
			transform.Find("llama3").renderer.enabled=true;
			transform.Find("llama4").renderer.enabled=true;
		}
		// After a further second the flames go out and turboActivo clears, closing the window
		// opened above.
		if(turboActivo==true && tiempoTurbo>2){
			transform.Find("llama1").renderer.enabled=false;
			transform.Find("llama2").renderer.enabled=false;
			transform.Find("llama3").renderer.enabled=false;
			transform.Find("llama4").renderer.enabled=false;	
			turboActivo=false;
		}
		
		
		
		
		// The clamp also bounds the large values produced when the yaw crosses 0/360, for example
		// 359.9 to 0.1.
		if(temporalR.y>20){	temporalR.y = 20;	}
		if(temporalR.y<-20){temporalR.y = -20;	}
		temporalR.z = 0;		
	
		transform.FindChild("rueda1").transform.localEulerAngles = temporalR;
		transform.FindChild("rueda2").transform.localEulerAngles = temporalR;
	
		
		estadoFinal = transform.position;
		distancia = Vector3.Distance(estadoInicio, estadoFinal);

		//y = (2 * pi * x) / vueltas
		Vector3 target = Vector3.right * (2* distancia*57.29578f); 
		
		transform.FindChild("rueda3").transform.Rotate(target);
		transform.FindChild("rueda4").transform.Rotate(target);
		
		// The spin is kept in anguloRot and written together with the steering yaw, because
		// setting localEulerAngles on rueda1 and rueda2 would otherwise replace their spin.
		anguloRot = anguloRot + target.x;
		if(anguloRot>360){anguloRot=anguloRot-360;}
		
		temporalR = new Vector3(anguloRot,temporalR.y,0);
		transform.FindChild("rueda1").transform.localEulerAngles = temporalR;
		transform.FindChild("rueda2").transform.localEulerAngles = temporalR;
		
		if(aereo==true){ audio.pitch=1.4f; }
		else{audio.pitch=1f;}
		
		
		//reset
		if(transform.localEulerAngles.z>80 && transform.localEulerAngles.z < 280){
			actualSpeed=0;
			temporalR.y=0;
			reseteo();
		}
	
		// Stores this frame's yaw for the next frame's steering delta.
		rrotacion=nrotacion;
		
		estadoInicio = transform.position;		
	}

	
	
	
	/// <summary>
	/// Punto values 1 to 3 return to way01, and any higher N returns to way(N-2); for example,
	/// punto 10 returns to way08. Because destino becomes the spot the car is placed on, it has no
	/// new target until a trigger sets one. Both rigidbody velocities are zeroed so physics carries
	/// no momentum.
	/// </summary>
	public void reseteo(){
		Transform volver = null;
		if(punto==1){ volver = way01.transform; }
		else if(punto==2){ volver = way01.transform; }
		else if(punto==3){ volver = way01.transform; }
		else if(punto==4){ volver = way02.transform; }
		else if(punto==5){ volver = way03.transform; }
		else if(punto==6){ volver = way04.transform; }
		else if(punto==7){ volver = way05.transform; }
		else if(punto==8){ volver = way06.transform; }
		else if(punto==9){ volver = way07.transform; }
		else if(punto==10){ volver = way08.transform; }
		else if(punto==11){ volver = way09.transform; }	
		else if(punto==12){ volver = way10.transform; }
		else if(punto==13){ volver = way11.transform; }
		else if(punto==14){ volver = way12.transform; }
		else if(punto==15){ volver = way13.transform; }
		else if(punto==16){ volver = way14.transform; }
		else if(punto==17){ volver = way15.transform; }
		else if(punto==18){ volver = way16.transform; }
		else if(punto==19){ volver = way17.transform; }
		else if(punto==20){ volver = way18.transform; }
		else if(punto==21){ volver = way19.transform; }
		else if(punto==22){ volver = way20.transform; }
		else if(punto==23){ volver = way21.transform; }
		else if(punto==24){ volver = way22.transform; }
		else if(punto==25){ volver = way23.transform; }
		else if(punto==26){ volver = way24.transform; }
		else if(punto==27){ volver = way25.transform; }
		else if(punto==28){ volver = way26.transform; }
		else if(punto==29){ volver = way27.transform; }
		else if(punto==30){ volver = way28.transform; }
		else if(punto==31){ volver = way29.transform; }
		
		destino = (Vector3) volver.position;	
		transform.position = destino;
		transform.rotation = volver.rotation;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	
	void OnTriggerEnter (Collider disparador){
		// Triggers are matched by object name. WayN targets way(N+1), and way31 has no branch. For
		// example, with 23 points, crossing way22 sets punto to 23 and braking starts.
		string quien = disparador.gameObject.name;
		
		if(quien=="way01"){destino = way02.transform.position; punto=2; }
		else if(quien=="way02"){destino = way03.transform.position; punto=3; }
		else if(quien=="way03"){destino = way04.transform.position;	punto=4; }
		else if(quien=="way04"){destino = way05.transform.position;	punto=5; }
		else if(quien=="way05"){destino = way06.transform.position;	punto=6; }
		else if(quien=="way06"){destino = way07.transform.position;	punto=7; }
		else if(quien=="way07"){destino = way08.transform.position;	punto=8; }
		else if(quien=="way08"){destino = way09.transform.position;	punto=9; }
		else if(quien=="way09"){destino = way10.transform.position;	punto=10; }
		else if(quien=="way10"){destino = way11.transform.position;	punto=11; }
		else if(quien=="way11"){destino = way12.transform.position;	punto=12; }	
		else if(quien=="way12"){destino = way13.transform.position;	punto=13; }
		else if(quien=="way13"){destino = way14.transform.position;	punto=14; }
		else if(quien=="way14"){destino = way15.transform.position;	punto=15; }
		else if(quien=="way15"){destino = way16.transform.position;	punto=16; }
		else if(quien=="way16"){destino = way17.transform.position;	punto=17; }
		else if(quien=="way17"){destino = way18.transform.position;	punto=18; }
		else if(quien=="way18"){destino = way19.transform.position;	punto=19; }
		else if(quien=="way19"){destino = way20.transform.position;	punto=20; }
		else if(quien=="way20"){destino = way21.transform.position;	punto=21; }
		else if(quien=="way21"){destino = way22.transform.position;	punto=22; }
		else if(quien=="way22"){destino = way23.transform.position;	punto=23; }
		else if(quien=="way23"){destino = way24.transform.position;	punto=24; }
		else if(quien=="way24"){destino = way25.transform.position;	punto=25; }
		else if(quien=="way25"){destino = way26.transform.position;	punto=26; }
		else if(quien=="way26"){destino = way27.transform.position;	punto=27; }
		else if(quien=="way27"){destino = way28.transform.position;	punto=28; }
		else if(quien=="way28"){destino = way29.transform.position;	punto=29; }
		else if(quien=="way29"){destino = way30.transform.position;	punto=30; }
		else if(quien=="way30"){destino = way31.transform.position;	punto=31; }

		// Other names change nothing. Unlike the rollover path in Update, triggerInferior calls
		// reseteo without zeroing actualSpeed.
		if(quien == "triggerLlegada"){d.rivalLlego=true;}
		if(quien == "triggerInferior"){reseteo(); }
	
	}
	
	
}
