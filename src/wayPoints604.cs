/*
 * Drives one traffic car round a closed loop of waypoints way71 to way81 at 18 units per second.
 * Start places the car at a waypoint chosen from its object name and sets punto, the number of the
 * waypoint being targeted. OnTriggerEnter moves punto and destino to the next waypoint on arrival.
 * Update steers and moves the car and animates its wheels; when the car has rolled over it calls
 * reseteo and then clears motor so the next frame restarts it.
 */
using UnityEngine;

public class wayPoints604 : MonoBehaviour {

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
	int punto;
	Vector3 destino;
	float rotationSpeed;
	float moveSpeed;
	float actualSpeed;
	float frenada;
	float distancia;
	Vector3 estadoInicio;
	Vector3 estadoFinal;
	float rrotacion;
	float nrotacion;
	float rposVolante;
	float anguloRot;
	
	bool aereo;
	bool vuelo;
	bool invertido;
	
	bool motor;
	
	// Use this for initialization
	public void Start () {
		motor=false;
		way71=GameObject.Find("way71");
		way72=GameObject.Find("way72");
		way73=GameObject.Find("way73");
		way74=GameObject.Find("way74");
		way75=GameObject.Find("way75");
		way76=GameObject.Find("way76");
		way77=GameObject.Find("way77");
		way78=GameObject.Find("way78");
		way79=GameObject.Find("way79");
		way80=GameObject.Find("way80");
		way81=GameObject.Find("way81");
		// With rotationSpeed at 7.2, a 60 fps frame slerps about 0.12 of the way toward facing
		// destino.
		moveSpeed=18;
		frenada=7.0f;
		anguloRot=0;
		destino=way71.transform.position;
		estadoInicio=transform.position;
		rotationSpeed=moveSpeed/2.5f;
		nrotacion=transform.rotation.eulerAngles.y;
		rrotacion=nrotacion;
		rposVolante=0;
		actualSpeed=0;
		string nombreP = transform.name;
		if (nombreP=="Trafico31") {
			transform.position=way71.transform.position;
			transform.rotation=way71.transform.rotation;
			destino=way71.transform.position;
			estadoInicio=transform.position;
			punto=71;
		}
		if (nombreP=="Trafico32") {
			transform.position=way74.transform.position;
			transform.rotation=way74.transform.rotation;
			destino=way74.transform.position;
			estadoInicio=transform.position;
			punto=74;
		}
		if (nombreP=="Trafico33") {
			transform.position=way77.transform.position;
			transform.rotation=way77.transform.rotation;
			destino=way77.transform.position;
			estadoInicio=transform.position;
			punto=77;
		}
		if (nombreP=="Trafico34") {
			transform.position=way80.transform.position;
			transform.rotation=way80.transform.rotation;
			destino=way80.transform.position;
			estadoInicio=transform.position;
			punto=80;
		}
	}
	
	// Update is called once per frame
	public void Update () {
		Vector3 girar= new Vector3();
		Vector3 girar2= new Vector3();
		if (motor==false) {
			motor=true;
			actualSpeed=moveSpeed;
		}	
		if (actualSpeed>0) {
			actualSpeed=moveSpeed;
			rotationSpeed=actualSpeed/2.5f;

			float steer = rotationSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(destino - transform.position),steer);
			transform.position = transform.position + transform.forward * actualSpeed*Time.deltaTime;
			
			
			girar=transform.FindChild("rueda1").transform.localEulerAngles;
			float rot=0; //giro interior rueda izquierda
			nrotacion=transform.rotation.eulerAngles.y;
			// Steering yaw is the heading change since the previous frame times 30, kept within
			// ±20 degrees.
			girar.y=Mathf.Round((nrotacion+rot-rrotacion) *100)/100;
			girar.y=girar.y*30;
			if (girar.y>20) girar.y=20;
			if (girar.y<-20) girar.y=-20;
			girar.z=0;
			transform.FindChild("rueda1").transform.localEulerAngles=girar;
			transform.FindChild("rueda2").transform.localEulerAngles=girar;
			
			estadoFinal=transform.position;
			distancia=Vector3.Distance(estadoInicio,estadoFinal);
			// Wheel spin in degrees is twice the distance moved, converted from radians; 0.3 units
			// per frame at 18 units/s and 60 fps gives about 34.4.
			girar2 =Vector3.right*(2*distancia*57.29578f);
			transform.FindChild("rueda3").transform.Rotate(girar2);
			transform.FindChild("rueda4").transform.Rotate(girar2);
			anguloRot=anguloRot+girar2.x;
			if (anguloRot>360) anguloRot=anguloRot-360;
			girar=new Vector3(anguloRot,girar.y,0);
			transform.FindChild("rueda1").transform.localEulerAngles=girar;
			transform.FindChild("rueda2").transform.localEulerAngles=girar;
		}
		// A local z between 80 and 280 means a tilt beyond 80 degrees either way.
		if (invertido==false)
			if (transform.localEulerAngles.z>80)
				if (transform.localEulerAngles.z<280) {
					actualSpeed=0;
					girar.y=0;
					reseteo();
					// Clearing motor after the reset makes the next Update restore actualSpeed,
					// which reseteo does not touch.
					motor=false;
				}
		rrotacion=nrotacion;
		estadoInicio=transform.position;
	}
	
	public void reseteo() {
		Transform origen=null;
		// Respawns two waypoints behind the target, wrapping around the loop: target 71 uses
		// way80, 72 uses way81, and 76 uses way74.
		switch (punto) {
		case 71: origen=way80.transform;break;
		case 72: origen=way81.transform;break;
		case 73: origen=way71.transform;break;
		case 74: origen=way72.transform;break;
		case 75: origen=way73.transform;break;
		case 76: origen=way74.transform;break;
		case 77: origen=way75.transform;break;
		case 78: origen=way76.transform;break;
		case 79: origen=way77.transform;break;
		case 80: origen=way78.transform;break;
		case 81: origen=way79.transform;break;
		}
		transform.position=origen.position;
		transform.rotation=origen.rotation;
		rigidbody.velocity=Vector3.zero;
		rigidbody.angularVelocity=Vector3.zero;
	}
	
	public void OnTriggerEnter (Collider disparador) {
		string nombre=null;
		int id;
		nombre=disparador.gameObject.name;
		// Takes the number in characters 3 and 4 of the collider's name, so way78 gives 78, or -1
		// when there is none.
		if (nombre.Length<5 || !int.TryParse(nombre.Substring(3,2),out id)) id=-1;
		if (id==punto) {
			punto++;
			// The loop closes without teleporting: after way81 the car simply targets way71 and
			// drives there.
			if (punto==82) punto=71;
			nombre="way" + punto.ToString();
			destino=GameObject.Find(nombre).transform.position;
		}
		// Fires only for a collider named triggerInferior, since a waypoint match has already
		// rewritten nombre.
		if (nombre=="triggerInferior") reseteo();
	}
}
