/*
 * Drives one traffic car round a loop of waypoints way51 to way60 at a constant 18 units per
 * second. Start picks the starting waypoint and the target number punto from the object's name.
 * OnTriggerEnter advances punto and destino when the car reaches the targeted waypoint's trigger.
 * Update steers toward destino, moves the car, spins and steers the wheel children, and respawns
 * the car through reseteo after a roll-over.
 */
using UnityEngine;

public class wayPoints603 : MonoBehaviour {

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
		way51=GameObject.Find("way51");
		way52=GameObject.Find("way52");
		way53=GameObject.Find("way53");
		way54=GameObject.Find("way54");
		way55=GameObject.Find("way55");
		way56=GameObject.Find("way56");
		way57=GameObject.Find("way57");
		way58=GameObject.Find("way58");
		way59=GameObject.Find("way59");
		way60=GameObject.Find("way60");
		moveSpeed=18;
		frenada=7.0f;
		anguloRot=0;
		destino=way51.transform.position;
		estadoInicio=transform.position;
		// 18 / 2.5 gives 7.2, so at 60 fps each frame turns about 0.12 of the remaining angle
		// toward destino.
		rotationSpeed=moveSpeed/2.5f;
		nrotacion=transform.rotation.eulerAngles.y;
		rrotacion=nrotacion;
		rposVolante=0;
		actualSpeed=0;
		string nombreP = transform.name;
		if (nombreP=="Trafico21") {
			transform.position=way51.transform.position;
			transform.rotation=way51.transform.rotation;
			destino=way51.transform.position;
			estadoInicio=transform.position;
			punto=51;
		}
		if (nombreP=="Trafico22") {
			transform.position=way54.transform.position;
			transform.rotation=way54.transform.rotation;
			destino=way54.transform.position;
			estadoInicio=transform.position;
			punto=54;
		}
		if (nombreP=="Trafico23") {
			transform.position=way57.transform.position;
			transform.rotation=way57.transform.rotation;
			destino=way57.transform.position;
			estadoInicio=transform.position;
			punto=57;
		}
		if (nombreP=="Trafico24") {
			transform.position=way59.transform.position;
			transform.rotation=way59.transform.rotation;
			destino=way59.transform.position;
			estadoInicio=transform.position;
			punto=59;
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
			// The heading change this frame, times 30 and clamped to ±20 degrees, becomes the
			// front wheels' steering yaw.
			girar.y=Mathf.Round((nrotacion+rot-rrotacion) *100)/100;
			girar.y=girar.y*30;
			if (girar.y>20) girar.y=20;
			if (girar.y<-20) girar.y=-20;
			girar.z=0;
			transform.FindChild("rueda1").transform.localEulerAngles=girar;
			transform.FindChild("rueda2").transform.localEulerAngles=girar;
			
			estadoFinal=transform.position;
			distancia=Vector3.Distance(estadoInicio,estadoFinal);
			// Distance moved times 2 radians per unit, converted to degrees: 18 units/s at 60 fps
			// moves 0.3 per frame and spins the wheels about 34.4 degrees.
			girar2 =Vector3.right*(2*distancia*57.29578f);
			transform.FindChild("rueda3").transform.Rotate(girar2);
			transform.FindChild("rueda4").transform.Rotate(girar2);
			// The front wheels' local angles are overwritten each frame, so their accumulated spin
			// lives in anguloRot and is reduced by 360 once it passes 360.
			anguloRot=anguloRot+girar2.x;
			if (anguloRot>360) anguloRot=anguloRot-360;
			girar=new Vector3(anguloRot,girar.y,0);
			transform.FindChild("rueda1").transform.localEulerAngles=girar;
			transform.FindChild("rueda2").transform.localEulerAngles=girar;
		}
		// A car rolled more than 80° is respawned upright and drives on.
		if (invertido==false)
			if (transform.localEulerAngles.z>80)
				if (transform.localEulerAngles.z<280) {
					actualSpeed=0;
					// reseteo here leaves actualSpeed at 0, so clearing motor lets the first block
					// of the next Update restore it to moveSpeed.
					motor=false;
					girar.y=0;
					reseteo();
				}
		rrotacion=nrotacion;
		estadoInicio=transform.position;
	}
	
	public void reseteo() {
		Transform origen=null;
		// Respawns two waypoints behind the target, or at way51 for targets 51 to 53: a car
		// heading for way56 goes back to way54.
		switch (punto) {
		case 51: origen=way51.transform;break;
		case 52: origen=way51.transform;break;
		case 53: origen=way51.transform;break;
		case 54: origen=way52.transform;break;
		case 55: origen=way53.transform;break;
		case 56: origen=way54.transform;break;
		case 57: origen=way55.transform;break;
		case 58: origen=way56.transform;break;
		case 59: origen=way57.transform;break;
		case 60: origen=way58.transform;break;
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
		// Parses characters 3 and 4 of the name, so way57 gives 57; anything else yields -1, which
		// never equals punto.
		if (nombre.Length<5 || !int.TryParse(nombre.Substring(3,2),out id)) id=-1;
		if (id==punto) {
			punto++;
			// After way60 the car is teleported to way51 and targets it again.
			if (punto==61) {
				transform.position=way51.transform.position;
				transform.rotation=way51.transform.rotation;
				punto=51;
			}
			nombre="way" + punto.ToString();
			destino=GameObject.Find(nombre).transform.position;
		}
		// Only a collider named triggerInferior triggers a respawn, because a matched waypoint has
		// already replaced nombre.
		if (nombre=="triggerInferior") reseteo();
	}
}
