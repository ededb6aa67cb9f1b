/*
 * Drives one traffic car at 16 units per second round a loop of waypoints way31 to way41. Start
 * places the car at a starting waypoint chosen from its object name and sets punto, the number of
 * the waypoint it is heading for. OnTriggerEnter moves punto and destino on when the car enters
 * that waypoint's trigger. Each Update turns the car toward destino, moves it forward, animates
 * the wheels, and calls reseteo to put it back on the route after a roll-over.
 */
using UnityEngine;

public class wayPoints602 : MonoBehaviour {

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
	/// <summary>
	/// Number of the target waypoint; reseteo and OnTriggerEnter both rely on it matching a wayNN
	/// object.
	/// </summary>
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
		way31=GameObject.Find("way31");
		way32=GameObject.Find("way32");
		way33=GameObject.Find("way33");
		way34=GameObject.Find("way34");
		way35=GameObject.Find("way35");
		way36=GameObject.Find("way36");
		way37=GameObject.Find("way37");
		way38=GameObject.Find("way38");
		way39=GameObject.Find("way39");
		way40=GameObject.Find("way40");
		way41=GameObject.Find("way41");
		moveSpeed=16;
		frenada=7.0f;
		anguloRot=0;
		destino=way31.transform.position;
		estadoInicio=transform.position;
		rotationSpeed=moveSpeed/2.5f;
		nrotacion=transform.rotation.eulerAngles.y;
		rrotacion=nrotacion;
		rposVolante=0;
		actualSpeed=0;
		string nombreP = transform.name;
		if (nombreP=="Trafico11") {
			transform.position=way31.transform.position;
			transform.rotation=way31.transform.rotation;
			destino=way31.transform.position;
			estadoInicio=transform.position;
			punto=31;
		}
		if (nombreP=="Trafico12") {
			transform.position=way34.transform.position;
			transform.rotation=way34.transform.rotation;
			destino=way34.transform.position;
			estadoInicio=transform.position;
			punto=34;
		}
		if (nombreP=="Trafico13") {
			transform.position=way37.transform.position;
			transform.rotation=way37.transform.rotation;
			destino=way37.transform.position;
			estadoInicio=transform.position;
			punto=37;
		}
		if (nombreP=="Trafico14") {
			transform.position=way39.transform.position;
			transform.rotation=way39.transform.rotation;
			destino=way39.transform.position;
			estadoInicio=transform.position;
			punto=39;
		}
	}
	
	// Update is called once per frame
	public void Update () {
		Vector3 girar= new Vector3();
		Vector3 girar2= new Vector3();
		// Speed is set on the first frame, so the car always moves from then on. A roll-over
		// sets actualSpeed to 0, and reseteo restores it.
		if (motor==false) {
			motor=true;
			actualSpeed=moveSpeed;
		}	
		if (actualSpeed>0) {
			// Speed is forced back to moveSpeed on every moving frame, so it stays fixed at that
			// value.
			actualSpeed=moveSpeed;
			rotationSpeed=actualSpeed/2.5f;

			float steer = rotationSpeed * Time.deltaTime;
			// At 60 fps steer is about 6.4/60 ≈ 0.107, so each frame closes roughly a tenth of the
			// angle still between the heading and destino.
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(destino - transform.position),steer);
			transform.position = transform.position + transform.forward * actualSpeed*Time.deltaTime;
			
			
			girar=transform.FindChild("rueda1").transform.localEulerAngles;
			float rot=0; //giro interior rueda izquierda
			nrotacion=transform.rotation.eulerAngles.y;
			// Front wheel yaw is the heading change since the last frame times 30, clamped to ±20
			// degrees: a 0.5 degree turn gives 15.
			girar.y=Mathf.Round((nrotacion+rot-rrotacion) *100)/100;
			girar.y=girar.y*30;
			if (girar.y>20) girar.y=20;
			if (girar.y<-20) girar.y=-20;
			girar.z=0;
			transform.FindChild("rueda1").transform.localEulerAngles=girar;
			transform.FindChild("rueda2").transform.localEulerAngles=girar;
			
			estadoFinal=transform.position;
			distancia=Vector3.Distance(estadoInicio,estadoFinal);
			// Converts the distance moved to a roll angle in degrees (57.29578 per radian), as for
			// a wheel of radius 0.5: 16 units/s at 60 fps is about 0.267 per frame, or 30.6
			// degrees.
			girar2 =Vector3.right*(2*distancia*57.29578f);
			transform.FindChild("rueda3").transform.Rotate(girar2);
			transform.FindChild("rueda4").transform.Rotate(girar2);
			// Rear wheels spin incrementally, but the front ones are set absolutely, so their spin
			// is kept in anguloRot and combined with the steering yaw.
			anguloRot=anguloRot+girar2.x;
			if (anguloRot>360) anguloRot=anguloRot-360;
			girar=new Vector3(anguloRot,girar.y,0);
			transform.FindChild("rueda1").transform.localEulerAngles=girar;
			transform.FindChild("rueda2").transform.localEulerAngles=girar;
		}
		// A local z roll between 80 and 280 degrees means the car is tipped past 80 degrees to
		// either side.
		if (invertido==false)
			if (transform.localEulerAngles.z>80)
				if (transform.localEulerAngles.z<280) {
					actualSpeed=0;
					girar.y=0;
					reseteo();
				}
		rrotacion=nrotacion;
		estadoInicio=transform.position;
	}
	
	public void reseteo() {
		Transform origen=null;
		// punto-20 maps targets 31..42 to cases 11..22. The car goes back to the waypoint two
		// before its target, or to way31 for targets 31 to 33: heading for way35 (case 15) puts it
		// at way33.
		switch (punto-20) {
		case 11: origen=way31.transform;break;
		case 12: origen=way31.transform;break;
		case 13: origen=way31.transform;break;
		case 14: origen=way32.transform;break;
		case 15: origen=way33.transform;break;
		case 16: origen=way34.transform;break;
		case 17: origen=way35.transform;break;
		case 18: origen=way36.transform;break;
		case 19: origen=way37.transform;break;
		case 20: origen=way38.transform;break;
		case 21: origen=way39.transform;break;
		case 22: origen=way40.transform;break;
		}
		// Position, rotation, speed and physics velocity are reset. destino stays on the target
		// waypoint, so the car drives on toward it.
		transform.position=origen.position;
		transform.rotation=origen.rotation;
		actualSpeed=moveSpeed;
		rigidbody.velocity=Vector3.zero;
		rigidbody.angularVelocity=Vector3.zero;
	}
	
	public void OnTriggerEnter (Collider disparador) {
		string nombre=null;
		int id;
		nombre=disparador.gameObject.name;
		// Characters 3 and 4 of the name give the waypoint number, so way35 yields 35; shorter
		// names or non-digits there give -1.
		if (nombre.Length<5 || !int.TryParse(nombre.Substring(3,2),out id)) id=-1;
		if (id==punto) {
			punto++;
			// Passing way41 wraps the loop by teleporting the car to way31 and targeting it again.
			if (punto==42) {
				transform.position=way31.transform.position;
				transform.rotation=way31.transform.rotation;
				punto=31;
			}
			nombre="way" + punto.ToString();
			destino=GameObject.Find(nombre).transform.position;
		}
		// After a waypoint match nombre holds the new wayNN name, so this fires only for a
		// collider named triggerInferior.
		if (nombre=="triggerInferior") reseteo();
	}
}
