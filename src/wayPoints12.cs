/*
 * Steers a car along a chain of scene objects named way01 to way31, turning it toward the current
 * target each frame and moving it forward at a speed that ramps up, drops while no ground is found
 * below, and falls to zero once the final target index is reached. Start caches the waypoints and
 * randomises speed, heading and body texture. OnTriggerEnter advances the shared target (punto and
 * destino) as waypoint triggers are touched, and Update reads that target. Update also turns and
 * spins the wheel children and shows the flame children for a short time. reseteo puts the car
 * back at an earlier waypoint when it flips or touches the triggerInferior object.
 */
using UnityEngine;


[System.Serializable]
public class wayPoints12 :MonoBehaviour {

 
	
	/// <summary>
	/// One of these four textures is applied to the body in texturasCoche, picked by a random
	/// number from 1 to 4.
	/// </summary>
	public Texture2D texturaF1;
	public Texture2D texturaF2;
	public Texture2D texturaF3;
	public Texture2D texturaF4;
	
	private  GameObject way01,way02,way03,way04;
    private	GameObject way05,way06,way07,way08;
	private GameObject way09,way10,way11,way12;
	private GameObject way13,way14,way15,way16;
	private GameObject way17,way18,way19,way20;
	private GameObject way21,way22,way23,way24;
	private GameObject way25,way26,way27,way28;
	private GameObject way29,way30,way31;
	/// <summary>
	/// 1-based index of the waypoint currently being driven to: 1 means way01, 31 means way31.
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
	/// <summary>
	/// Index at which the car stops accelerating and brakes: 23 when d.nivel is 13, otherwise 31.
	/// </summary>
	private int totalPoints;
	/// <summary>
	/// rrotacion holds the previous frame's yaw and nrotacion the current one; their difference
	/// drives the front-wheel steer angle.
	/// </summary>
	private float rrotacion,nrotacion;
	
	private float rposVolante;
	
	private float anguloRot;
	
	/// <summary>
	/// Lowest speed the car is slowed to while no ground is found below it; it is set to a quarter
	/// of the base speed (10 / 4 = 2.5).
	/// </summary>
	private float ayu;
	private bool aereo;
	private bool motor;

    private bool turboActivo;
    /// <summary>
    /// Seconds counter for the flame effect: flames show once it passes 1 and hide once it passes 2
    /// while turboActivo is set.
    /// </summary>
    private float tiempoTurbo;




	public void Start()
    {
        texturasCoche();

        turboActivo = false;
        tiempoTurbo = 9;

        // The four flame children must exist under this object, since Find returning null would
        // throw here and in Update.
        transform.Find("llama1").renderer.enabled = false;
        transform.Find("llama2").renderer.enabled = false;
        transform.Find("llama3").renderer.enabled = false;
        transform.Find("llama4").renderer.enabled = false;

        motor = false;

		// Every waypoint name must be present in the scene: way01 is read just below, and the
		// others are read when triggers fire or reseteo runs.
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

        moveSpeed = 10;
        frenada = 6f;

        anguloRot = 0;

        destino = way01.transform.position;
        punto = 1;
        if (d.nivel == 13) totalPoints = 23;
        else totalPoints = 31;
        // ayu is taken before the random change below, so it stays 2.5 whatever top speed the car
        // gets.
        ayu = moveSpeed / 4;

        // The integer Random.Range excludes its upper bound, so this adds -2 to 1, giving a top
        // speed of 8 to 11.
        moveSpeed += Random.Range(-2, 2);

        rotationSpeed = moveSpeed / 8;


        Quaternion rotacionInicial = transform.rotation;
        Vector3 angulosIniciales = rotacionInicial.eulerAngles;
        // Turns the starting heading by a random whole number of degrees from -20 to 19, so the
        // cars do not all leave along the same line.
        angulosIniciales.y = transform.rotation.eulerAngles.y + Random.Range(-20, 20);
        rotacionInicial.eulerAngles = angulosIniciales;
        transform.rotation = rotacionInicial;


        nrotacion = transform.rotation.eulerAngles.y;

        // Both yaw values start equal so the first frame computes no steer angle.
        rrotacion = nrotacion;

        rposVolante = 0;

        actualSpeed = 0;

        aereo = false;

        estadoInicio = transform.position;
        estadoFinal = transform.position;
        }

public void texturasCoche(){
		int miCoche,num;
		
		miCoche = d.coche;
		
		// Flooring a float from 1.0 to 4.99 gives 1, 2, 3 or 4.
		num = Mathf.FloorToInt(Random.Range(1.0f,4.99f));
		
		
		// Draws again until the number differs from d.coche. If d.coche is outside 1 to 4, the
		// first draw is kept.
		while(miCoche == num){
			
			num = Mathf.FloorToInt(Random.Range(1.0f,4.99f));
			
			
		}
		// All mesh renderers under the carroceria child get the same texture.
		foreach (Renderer rendere in  transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer))) {
			
			
			switch(num)
			{
			case 1:
				
				rendere.material.mainTexture = texturaF1;
				
				break;
			case 2:
				
				rendere.material.mainTexture = texturaF2;
				
				break;
			case 3:
				
				rendere.material.mainTexture = texturaF3;
				
				break;
			case 4:
				
				rendere.material.mainTexture = texturaF4;
				
				break;
			
				
			}
		}
		
		
	}
	
	


	public void Update()
    {
        // Records the position before this frame's move so the distance travelled can be measured
        // for the wheel spin.
        estadoInicio = transform.position;
        tiempoTurbo += Time.deltaTime;
        // Steering, engine sound, speed changes and braking run only while d.juego is below 2. The
        // ground check, movement and wheel updates below run in every frame.
        if (d.juego < 2)
        {
            if (!motor)
            {
                audio.Play();
                motor = true;
            }
            // Adds 0.1 per frame, not per second, until top speed is reached. While this happens
            // tiempoTurbo is held at 1, so the flame check (> 1) stays false until acceleration
            // ends; the flames then show for about one second.
            if (!(actualSpeed >= moveSpeed))
            {
                if (punto < totalPoints)
                {
                    actualSpeed += 0.1f;
                    // actualiza la velocidad de giro respecto a la de traslación.
                    rotationSpeed = actualSpeed / 10;
                    turboActivo = true;
                    tiempoTurbo = 1;
                }
            }
            // At the last index the car loses 6 units per second. For example, 10 slows to 0 in
            // about 1.7 s, and at 0 the engine sound stops and the flames are hidden.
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

            // Turn rate scales with speed. At speed 10 this gives 1.25, so at 60 frames per second
            // each Slerp step covers about 2% of the remaining angle to the target.
            rotationSpeed = actualSpeed / 8;

            float esLento;
            esLento = rotationSpeed * Time.deltaTime;

            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), esLento);
        }



        
        RaycastHit golpe;
        aereo = false;
        // A ray of 1.1 units straight down from the body. No hit counts as airborne.
        if ( !Physics.Raycast(transform.Find("carroceria").transform.position, -Vector3.up, out golpe, 1.1f))
        {
            aereo = true;
            turboActivo = false;
            // While airborne, speed falls by 0.8 per frame but not below ayu. For example, 10 goes
            // to 9.2, 8.4 and so on, and stops at 2.5.
            if (!(actualSpeed <= ayu))
            {
                actualSpeed -= 0.8f;
                if (actualSpeed < ayu)
                {
                    actualSpeed = ayu;
                }
            }
        }
        transform.position += transform.forward * actualSpeed * Time.deltaTime;


            // el -20 y 20 son los límites de ángulos de rotación de volante.


            // cálculo del ángulo de viraje del volante y las ruedas delanteras.
            Vector3 rotWheel = transform.FindChild("rueda1").transform.localEulerAngles;
            // dif rotación entre frames.
            float saadda = 0;
            nrotacion = transform.rotation.eulerAngles.y;
            // Yaw change since the last frame, rounded to two decimals and multiplied by 20. For
            // example, turning 0.5 degrees in a frame gives 10. When the yaw passes between 360
            // and 0, the difference is close to ±360, which passes the limits and is clamped
            // below.
            rotWheel.y = (Mathf.Round((nrotacion + saadda - rrotacion) * 100) / 100);
            rotWheel.y = rotWheel.y * 20;
            // A change of more than 1 degree in a frame sets tiempoTurbo to 0, so the flames show
            // about 1 s after the turn and hide 1 s later. Each further sharp frame resets the
            // timer.
            if (rotWheel.y > 20 || rotWheel.y < -20)
            {
                turboActivo = true;
                tiempoTurbo = 0;
            }

            if (turboActivo && tiempoTurbo > 1)
            {
                transform.Find("llama1").renderer.enabled = true;
                transform.Find("llama2").renderer.enabled = true;
                transform.Find("llama3").renderer.enabled = true;
                transform.Find("llama4").renderer.enabled = true;
            }

            if (turboActivo && tiempoTurbo > 2)
            {
                transform.Find("llama1").renderer.enabled = false;
                transform.Find("llama2").renderer.enabled = false;
                transform.Find("llama3").renderer.enabled = false;
                transform.Find("llama4").renderer.enabled = false;
                turboActivo = false;
            }




            // Clamp is applied after the turbo check so that check sees the unclamped value.
            if (rotWheel.y > 20) rotWheel.y = 20;
            if (rotWheel.y < -20) rotWheel.y = -20;
            rotWheel.z = 0;




            transform.FindChild("rueda1").transform.localEulerAngles = rotWheel;
            transform.FindChild("rueda2").transform.localEulerAngles = rotWheel;

            estadoFinal = transform.position;
            distancia = Vector3.Distance(estadoInicio, estadoFinal);

            // Rear-wheel spin is twice the distance moved, taken as radians and turned to degrees.
            // For example, 0.1 units moved gives about 11.46 degrees about local x.
            Vector3 nuevo = Vector3.right * (2 * distancia * Mathf.Rad2Deg);

            transform.FindChild("rueda3").transform.Rotate(nuevo);
            transform.FindChild("rueda4").transform.Rotate(nuevo);

            anguloRot += nuevo.x;

            // The distance is never negative, so anguloRot only grows and needs wrapping only at
            // the top.
            if (anguloRot > 360) anguloRot -= 360;



            // The front wheels get the same roll angle as the rear ones plus the clamped steer
            // angle as yaw.
            rotWheel = new Vector3(anguloRot, rotWheel.y, 0);

            transform.FindChild("rueda1").transform.localEulerAngles = rotWheel;
            transform.FindChild("rueda2").transform.localEulerAngles = rotWheel;
            
            if (aereo)
            {
                audio.pitch = 1.4f;
            }
            else
            {
                audio.pitch = 1f;
            }

            // se resetea si el coche vuelca
            if (transform.localEulerAngles.z > 80 && transform.localEulerAngles.z < 280)
            {

                actualSpeed = 0;
                rotWheel.y = 0;
                reseteo();
            }

        // actualización de la rotación actual de las ruedas delanteras.
        rrotacion = nrotacion;
        // Stores this frame's yaw and position so the next frame's steer and spin are measured
        // from here.
        estadoInicio = transform.position;
    }


	
	public void reseteo(){

        // Moves the car back to the waypoint two behind the current target. Targets 1 to 3 all go
        // back to way01, and from 4 to 31 the car goes to way(punto-2). The car also takes that
        // waypoint's rotation.
        Transform newT = null;
        // punto is set only to values 1 to 31 in this class. Any other value would leave newT null
        // and throw on the next line.
        switch (punto)
        {
            case 01:
                newT = way01.transform;
                break;
            case 02:
                newT = way01.transform;
                break;
            case 03:
                newT = way01.transform;
                break;
            case 04:
                newT = way02.transform;
                break;
            case 05:
                newT = way03.transform;
                break;
            case 06:
                newT = way04.transform;
                break;
            case 07:
                newT = way05.transform;
                break;
            case 08:
                newT = way06.transform;
                break;
            case 09:
                newT = way07.transform;
                break;
            case 10:
                newT = way08.transform;
                break;
            case 11:
                newT = way09.transform;
                break;
            case 12:
                newT = way10.transform;
                break;
            case 13:
                newT = way11.transform;
                break;
            case 14:
                newT = way12.transform;
                break;
            case 15:
                newT = way13.transform;
                break;
            case 16:
                newT = way14.transform;
                break;
            case 17:
                newT = way15.transform;
                break;
            case 18:
                newT = way16.transform;
                break;
            case 19:
                newT = way17.transform;
                break;
            case 20:
                newT = way18.transform;
                break;
            case 21:
                newT = way19.transform;
                break;
            case 22:
                newT = way20.transform;
                break;
            case 23:
                newT = way21.transform;
                break;
            case 24:
                newT = way22.transform;
                break;
            case 25:
                newT = way23.transform;
                break;
            case 26:
                newT = way24.transform;
                break;
            case 27:
                newT = way25.transform;
                break;
            case 28:
                newT = way26.transform;
                break;
            case 29:
                newT = way27.transform;
                break;
            case 30:
                newT = way28.transform;
                break;
            case 31:
                newT = way29.transform;
                break;
        }
        // The target becomes the waypoint the car is placed on, and the car takes that waypoint's
        // facing.
        destino = newT.position;
        transform.position = destino;
        transform.rotation = newT.rotation;
        // reseteos
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
		
	}
	
	
	
	/// <summary>
	/// Each waypoint trigger sets the target to the next waypoint by name, whatever the current
	/// punto. Touching a later waypoint therefore skips ahead, and touching an earlier one moves
	/// the target back.
	/// </summary>
	public void OnTriggerEnter(Collider disparador){
        string nnn = null;
        nnn = disparador.gameObject.name;

        switch (nnn)
        {
            // For example, touching way22 sets punto to 23. When totalPoints is 23, that starts
            // braking in Update.
            case "way01":
                destino = way02.transform.position;
                punto = 02;
                break;
            case "way02":
                destino = way03.transform.position;
                punto = 03;
                break;
            case "way03":
                destino = way04.transform.position;
                punto = 04;
                break;
            case "way04":
                destino = way05.transform.position;
                punto = 05;
                break;
            case "way05":
                destino = way06.transform.position;
                punto = 06;
                break;
            case "way06":
                destino = way07.transform.position;
                punto = 07;
                break;
            case "way07":
                destino = way08.transform.position;
                punto = 08;
                break;
            case "way08":
                destino = way09.transform.position;
                punto = 09;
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
            // way31 has no case, so punto never goes above 31.
            case "way30":
                destino = way31.transform.position;
                punto = 31;
                break;

        }


        // Touching triggerLlegada sets the shared d.rivalLlego flag. Names not listed above change
        // nothing.
        if (nnn == "triggerLlegada") 	d.rivalLlego=true;

        if (nnn == "triggerInferior")
        {
            // Touching triggerInferior puts the car back at an earlier waypoint, as happens when
            // it flips.
            reseteo();
        }



		
	}
	
	
	
	public void Main (){}
	
	
}
