/*
 * Drives a computer-controlled car along a fixed chain of named scene waypoints. Each frame it
 * turns the car toward the current target and moves it forward at its own speed. Start looks up
 * the waypoints and gives speed and heading small random offsets. Update accelerates, steers,
 * checks for ground and rollover, and animates the wheels and flame effects, while OnTriggerEnter
 * advances the target as each waypoint trigger is touched. The shared counter punto holds the
 * target index, and it drives both the finish braking in Update and the respawn point chosen in
 * reseteo. Some waypoints switch on flight and inverted modes with higher speeds, and later ones
 * switch them off again.
 */
using UnityEngine;

[System.Serializable]
public class wayPoints22 : MonoBehaviour
{

    /// <summary>
    /// Four body textures; texturasCoche applies one of them to every mesh under the "carroceria"
    /// child.
    /// </summary>
    public Texture2D texturaF1;
    public Texture2D texturaF2;
    public Texture2D texturaF3;
    public Texture2D texturaF4;

    /// <summary>
    /// Waypoint objects way01 to way56, filled by name in Start; OnTriggerEnter and reseteo read
    /// their transforms.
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
    /// <summary>
    /// Index of the waypoint currently targeted, from 1 to 56; set to 1 in Start and to n+1 when
    /// the trigger of waypoint n is entered.
    /// </summary>
    private int punto;

    /// <summary>
    /// World position the car turns toward; it is always the position of one of the waypoints.
    /// </summary>
    private Vector3 destino;
    private float rotationSpeed;

    /// <summary>
    /// Target cruising speed; Update ramps actualSpeed toward it, and some waypoint triggers
    /// replace it.
    /// </summary>
    private float moveSpeed;
    /// <summary>
    /// Cruising speed after the random offset, restored when each flight section ends.
    /// </summary>
    private float moveSpeedOrigen;
    private float actualSpeed;
    /// <summary>
    /// Deceleration in units per second squared, used once the last waypoint is targeted.
    /// </summary>
    private float frenada;

    private float distancia;
    /// <summary>
    /// Position at the start of the frame; compared with estadoFinal to get the distance that spins
    /// the wheels.
    /// </summary>
    private Vector3 estadoInicio;
    private Vector3 estadoFinal;

    /// <summary>
    /// Waypoint index at which the car starts braking: 26 when d.nivel is 14, 56 otherwise.
    /// </summary>
    private int totalPoints;

    /// <summary>
    /// Yaw of the previous frame (rrotacion) and of this frame (nrotacion); their difference gives
    /// the front-wheel steering angle.
    /// </summary>
    private float rrotacion;
    private float nrotacion;

    private float rposVolante;
    /// <summary>
    /// Accumulated rolling angle of the front wheels in degrees, kept at or below 360.
    /// </summary>
    private float anguloRot;

    /// <summary>
    /// Speed floor while airborne: the air check slows the car toward it but not below it.
    /// </summary>
    private float ayu;
    /// <summary>
    /// aereo is recomputed every frame from a ground raycast; vuelo skips that raycast and makes
    /// acceleration jump straight to moveSpeed; invertido disables the rollover reset.
    /// </summary>
    private bool aereo;
    private bool vuelo;
    private bool invertido;
    /// <summary>
    /// Set once the engine sound has started, so audio.Play is called only on the first racing
    /// frame.
    /// </summary>
    bool motor;

    /// <summary>
    /// Flame effect state: tiempoTurbo counts seconds, and the flames show while it is between 1
    /// and 2 with turboActivo set.
    /// </summary>
    bool turboActivo;
    float tiempoTurbo;


    public virtual void Start()
    {
        texturasCoche();

        turboActivo = false;
        tiempoTurbo = 9.0f;
        // Flames start hidden and appear only through the turbo timing in Update.
        transform.Find("llama1").renderer.enabled = false;
        transform.Find("llama2").renderer.enabled = false;
        transform.Find("llama3").renderer.enabled = false;
        transform.Find("llama4").renderer.enabled = false;
        motor = false;

        // Each lookup is by exact name; a missing object leaves its field null, and any later read
        // of its transform throws.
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

        moveSpeed = 12.0f;
        frenada = 7.0f;
        anguloRot = 0;

        // Racing begins toward way01 with punto at 1.
        destino = way01.transform.position;
        punto = 1;
        // On level 14 the braking point is waypoint 26, which OnTriggerEnter sets when way25 is
        // entered.
        if (d.nivel == 14)
            totalPoints = 26;
        else
            totalPoints = 56;

        // Computed from the base speed before the random offset, so it is 12 / 4 = 3 for every
        // car.
        ayu = moveSpeed / 4.0f;

        // The integer Random.Range overload excludes its upper bound, so the offset runs from -2
        // to 1 and the cruising speed from 10 to 13.
        moveSpeed += Random.Range(-2, 2);
        moveSpeedOrigen = moveSpeed;
        // This value is overwritten every racing frame in Update from actualSpeed.
        rotationSpeed = moveSpeed / 8.0f;

        // Randomizes the starting yaw by an integer from -20 to 19 degrees; both yaw records take
        // the result, so the first frame shows no steering.
        float rotacion = transform.rotation.eulerAngles.y + Random.Range(-20, 20);
        Quaternion qrotacion = transform.rotation;
        Vector3 vrotacion = qrotacion.eulerAngles;
        vrotacion.y = rotacion;
        qrotacion.eulerAngles = vrotacion;
        transform.rotation = qrotacion;
        nrotacion = transform.rotation.eulerAngles.y;
        rrotacion = nrotacion;

        rposVolante = 0;
        actualSpeed = 0;
        aereo = false;

        estadoInicio = transform.position;
        estadoFinal = transform.position;
    }

    public virtual void texturasCoche()
    {
        // Rerolls the texture index until it differs from d.coche, so the car never gets the index
        // equal to that value; if d.coche is outside 1 to 4, the first roll stands.
        int color = d.coche;

        // Flooring a float in [1, 4.99) yields 1, 2, 3 or 4.
        int textura = Mathf.FloorToInt(Random.Range(1.0f, 4.99f));
        while (color == textura)
            textura = Mathf.FloorToInt(Random.Range(1.0f, 4.99f));

        //carroceria
        Component[] arrayCarroceria = transform.Find("carroceria").GetComponentsInChildren(typeof(MeshRenderer));
        // Every MeshRenderer under "carroceria", nested ones included, gets the same texture;
        // reading .material gives each renderer its own material instance.
        foreach (Renderer parte in arrayCarroceria)
        {
            switch (textura)
            {
                case 1: parte.material.mainTexture = texturaF1; break;
                case 2: parte.material.mainTexture = texturaF2; break;
                case 3: parte.material.mainTexture = texturaF3; break;
                case 4: parte.material.mainTexture = texturaF4; break;
            }
        }

    }

    public virtual void Update()
    {
        // Position before movement, used for the wheel-spin distance later in this frame.
        estadoInicio = transform.position;

        // The timer always advances here; acceleration and sharp steering below reset it.
        tiempoTurbo += Time.deltaTime;
        //movimiento horizontal

        if (d.juego<2)
        {
            if (!motor)
            {
                audio.Play();
                motor = true;
            }

            // Accelerates by 0.3 per frame, not scaled by time. Each accelerating frame sets
            // tiempoTurbo to 1, which is not above 1, so the flames stay off during the ramp and
            // light on the frame after it ends, unless the air check cleared turboActivo.
            if (actualSpeed < moveSpeed && punto < totalPoints)
            {
                actualSpeed += 0.3f;
                turboActivo = true;
                tiempoTurbo = 1;
                // In flight mode speed jumps straight to moveSpeed, for example to 45 after way45.
                if (vuelo)
                    actualSpeed = moveSpeed;

            }
            // The 0.4 margin is larger than the 0.3 acceleration step, so a small overshoot is not
            // pulled back. Larger excesses lose 0.2 per frame, for example from 26 down toward the
            // cruising speed after way35.
            if (actualSpeed > moveSpeed + 0.4f && punto < totalPoints)
                actualSpeed -= 0.2f;

            // Once the last target is set, the car brakes at frenada per second, from 12 to 0 in
            // about 1.7 seconds, then stops the sound and hides the flames.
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

            // Turn rate scales with current speed: at 12 the slerp fraction is 1.5 times
            // deltaTime, and a stopped car does not turn.
            rotationSpeed = actualSpeed / 8.0f;

            float auxRotacion = rotationSpeed * Time.deltaTime;

            // Faces destino including its height difference, so the car also pitches toward raised
            // waypoints.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), auxRotacion);
        }

        RaycastHit hit = new RaycastHit();
        aereo = false;
        // Skipped in flight mode. A downward ray of 1.1 units from "carroceria" that hits nothing
        // marks the car airborne, cancels the turbo and removes 0.8 per frame, clamped at ayu.
        if (!vuelo && !Physics.Raycast(transform.Find("carroceria").transform.position, -Vector3.up, out hit, 1.1f))
        {
            aereo = true;
            turboActivo = false;
            if (actualSpeed > ayu)
            {
                actualSpeed -= 0.8f;
                if (actualSpeed < ayu)
                    actualSpeed = ayu;
            }
        }

        // Moves along the car's own forward axis by setting the transform directly, not through
        // the rigidbody.
        transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;

        //rotación volante
        Vector3 volante = transform.FindChild("rueda1").transform.localEulerAngles;
        // rposActual is always 0, so the steering angle depends only on the yaw change.
        float rposActual = 0;
        nrotacion = transform.rotation.eulerAngles.y;
        // Yaw change since the last frame, rounded to 0.01 degrees and scaled by 20, so a 0.5
        // degree turn gives 10. Crossing 0/360 gives a difference near 360, which the clamp below
        // limits to 20 or -20.
        volante.y = Mathf.Round((nrotacion + rposActual - rrotacion) * 100) / 100;
        volante.y = volante.y * 20;

        // A turn of more than 1 degree in one frame restarts the timer at 0, so the flames show
        // from 1 to 2 seconds later unless acceleration or the air check changes the state
        // meanwhile.
        if (volante.y > 20 || volante.y < -20)
            {
                turboActivo = true;
                tiempoTurbo = 0;
            }
        if (turboActivo && tiempoTurbo > 1.0f)
        {
            transform.Find("llama1").renderer.enabled = true;
            transform.Find("llama2").renderer.enabled = true;
            transform.Find("llama3").renderer.enabled = true;
            transform.Find("llama4").renderer.enabled = true;
        }

        // After two seconds the flames go off and the state ends, so each trigger lights them for
        // about one second.
        if (turboActivo && tiempoTurbo > 2.0f)
        {
            transform.Find("llama1").renderer.enabled = false;
            transform.Find("llama2").renderer.enabled = false;
            transform.Find("llama3").renderer.enabled = false;
            transform.Find("llama4").renderer.enabled = false;
            turboActivo = false;
        }

        // Clamping comes after the turbo check, so the unclamped value can still trigger it.
        if (volante.y > 20)
            volante.y = 20;

        if (volante.y < -20)
            volante.y = -20;

        // Z is cleared so the wheels keep no roll.
        volante.z = 0;
        // These writes are replaced below by the angles that also carry the rolling rotation.
        transform.FindChild("rueda1").transform.localEulerAngles = volante;
        transform.FindChild("rueda2").transform.localEulerAngles = volante;


        estadoFinal = transform.position;
        distancia = Vector3.Distance(estadoInicio, estadoFinal);

        // 57.29578 is degrees per radian, so the spin equals distance / 0.5 in radians, as for a
        // wheel of radius 0.5: moving 0.1 units turns 11.46 degrees.
        Vector3 direccionRuedas = Vector3.right * (2 * distancia * 57.29578f);
        // Rear wheels rotate incrementally; front wheels get an absolute angle built from
        // anguloRot and the steering yaw.
        transform.FindChild("rueda3").transform.Rotate(direccionRuedas);
        transform.FindChild("rueda4").transform.Rotate(direccionRuedas);
        anguloRot += direccionRuedas.x;
        // Wraps at most once per frame, which is enough while each step stays under 360.
        if (anguloRot > 360)
            anguloRot -= 360;
        volante = new Vector3(anguloRot, volante.y, 0);
        transform.FindChild("rueda1").transform.localEulerAngles = volante;
        transform.FindChild("rueda2").transform.localEulerAngles = volante;



        // Engine pitch rises while airborne.
        if (aereo)
            audio.pitch = 1.4f;
        else
            audio.pitch = 1.0f;

        // A local roll between 80 and 280 degrees counts as overturned and respawns the car,
        // unless the inverted section is active.
        if (invertido == false)
            if (transform.localEulerAngles.z > 80 && transform.localEulerAngles.z < 280)
            {
                actualSpeed = 0;
                volante.y = 0;
                reseteo();
            }

        // Stored for the steering angle in the next frame.
        rrotacion = nrotacion;
        estadoInicio = transform.position;
    }

    public virtual void reseteo()
    {
        Transform destinoReset = null;

        // Maps the target index to a respawn waypoint two behind it: punto 10, heading for way10,
        // resets to way08. Targets 1 to 3 all use way01, 46 to 51 use way44 ahead of the inverted
        // flight, and 52 and 53 use way51.
        switch (punto)
        {
            case 1: destinoReset = way01.transform; break;
            case 2: destinoReset = way01.transform; break;
            case 3: destinoReset = way01.transform; break;
            case 4: destinoReset = way02.transform; break;
            case 5: destinoReset = way03.transform; break;
            case 6: destinoReset = way04.transform; break;
            case 7: destinoReset = way05.transform; break;
            case 8: destinoReset = way06.transform; break;
            case 9: destinoReset = way07.transform; break;
            case 10: destinoReset = way08.transform; break;
            case 11: destinoReset = way09.transform; break;
            case 12: destinoReset = way10.transform; break;
            case 13: destinoReset = way11.transform; break;
            case 14: destinoReset = way12.transform; break;
            case 15: destinoReset = way13.transform; break;
            case 16: destinoReset = way14.transform; break;
            case 17: destinoReset = way15.transform; break;
            case 18: destinoReset = way16.transform; break;
            case 19: destinoReset = way17.transform; break;
            case 20: destinoReset = way18.transform; break;
            case 21: destinoReset = way19.transform; break;
            case 22: destinoReset = way20.transform; break;
            case 23: destinoReset = way21.transform; break;
            case 24: destinoReset = way22.transform; break;
            case 25: destinoReset = way23.transform; break;
            case 26: destinoReset = way24.transform; break;
            case 27: destinoReset = way25.transform; break;
            case 28: destinoReset = way26.transform; break;
            case 29: destinoReset = way27.transform; break;
            case 30: destinoReset = way28.transform; break;
            case 31: destinoReset = way29.transform; break;
            case 32: destinoReset = way30.transform; break;
            case 33: destinoReset = way31.transform; break;
            case 34: destinoReset = way32.transform; break;
            case 35: destinoReset = way33.transform; break;
            case 36: destinoReset = way34.transform; break;
            case 37: destinoReset = way35.transform; break;
            case 38: destinoReset = way36.transform; break;
            case 39: destinoReset = way37.transform; break;
            case 40: destinoReset = way38.transform; break;
            case 41: destinoReset = way39.transform; break;
            case 42: destinoReset = way40.transform; break;
            case 43: destinoReset = way41.transform; break;
            case 44: destinoReset = way42.transform; break;
            case 45: destinoReset = way43.transform; break;
            case 46: destinoReset = way44.transform; break;
            case 47: destinoReset = way44.transform; break;
            case 48: destinoReset = way44.transform; break;
            case 49: destinoReset = way44.transform; break;
            case 50: destinoReset = way44.transform; break;
            case 51: destinoReset = way44.transform; break;
            case 52: destinoReset = way51.transform; break;
            case 53: destinoReset = way51.transform; break;
            case 54: destinoReset = way52.transform; break;
            case 55: destinoReset = way53.transform; break;
            case 56: destinoReset = way54.transform; break;
        }
        // The car takes the waypoint's position and rotation, and punto is left unchanged.
        destino = destinoReset.position;
        transform.position = destino;
        transform.rotation = destinoReset.rotation;
        // Clears rigidbody motion so physics carries no momentum across the reset; forward speed
        // comes from actualSpeed, which Update zeroes before calling this on rollover.
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
    }

    public virtual void OnTriggerEnter(Collider disparador)
    {
        string disparado = null;
        disparado = disparador.gameObject.name;
        // Entering waypoint n targets waypoint n+1 and sets punto to n+1; matching is by object
        // name, so entering an earlier trigger again moves the target back.
        switch (disparado)
        {
            case "way01": destino = way02.transform.position; punto = 2; break;
            case "way02": destino = way03.transform.position; punto = 3; break;
            case "way03": destino = way04.transform.position; punto = 4; break;
            case "way04": destino = way05.transform.position; punto = 5; break;
            case "way05": destino = way06.transform.position; punto = 6; break;
            case "way06": destino = way07.transform.position; punto = 7; break;
            case "way07": destino = way08.transform.position; punto = 8; break;
            case "way08": destino = way09.transform.position; punto = 9; break;
            case "way09": destino = way10.transform.position; punto = 10; break;
            case "way10": destino = way11.transform.position; punto = 11; break;
            case "way11": destino = way12.transform.position; punto = 12; break;
            case "way12": destino = way13.transform.position; punto = 13; break;
            case "way13": destino = way14.transform.position; punto = 14; break;
            case "way14": destino = way15.transform.position; punto = 15; break;
            case "way15": destino = way16.transform.position; punto = 16; break;
            case "way16": destino = way17.transform.position; punto = 17; break;
            case "way17": destino = way18.transform.position; punto = 18; break;
            case "way18": destino = way19.transform.position; punto = 19; break;
            case "way19": destino = way20.transform.position; punto = 20; break;
            case "way20": destino = way21.transform.position; punto = 21; break;
            case "way21": destino = way22.transform.position; punto = 22; break;
            case "way22": destino = way23.transform.position; punto = 23; break;
            case "way23": destino = way24.transform.position; punto = 24; break;
            case "way24": destino = way25.transform.position; punto = 25; break;
            case "way25": destino = way26.transform.position; punto = 26; break;
            case "way26": destino = way27.transform.position; punto = 27; break;
            case "way27": destino = way28.transform.position; punto = 28; break;
            case "way28": destino = way29.transform.position; punto = 29; break;
            case "way29": destino = way30.transform.position; punto = 30; break;
            case "way30": destino = way31.transform.position; punto = 31; break;
            case "way31": destino = way32.transform.position; punto = 32; break;
            case "way32": destino = way33.transform.position; punto = 33; break;
            case "way33": destino = way34.transform.position; punto = 34; break;
            // way34 starts flight at speed 26; way35 ends it and restores the cruising speed.
            case "way34": destino = way35.transform.position; punto = 35; moveSpeed = 26; vuelo = true; break;
            case "way35": destino = way36.transform.position; punto = 36; moveSpeed = moveSpeedOrigen; vuelo = false; break;
            case "way36": destino = way37.transform.position; punto = 37; break;
            case "way37": destino = way38.transform.position; punto = 38; break;
            case "way38": destino = way39.transform.position; punto = 39; break;
            case "way39": destino = way40.transform.position; punto = 40; break;
            case "way40": destino = way41.transform.position; punto = 41; break;
            case "way41": destino = way42.transform.position; punto = 42; break;
            case "way42": destino = way43.transform.position; punto = 43; break;
            case "way43": destino = way44.transform.position; punto = 44; break;
            // way44 raises the target to 30, and way45 starts an inverted flight at 45 that
            // disables the rollover reset.
            case "way44": destino = way45.transform.position; punto = 45; moveSpeed = 30; break;
            case "way45": destino = way46.transform.position; punto = 46; moveSpeed = 45; vuelo = true; invertido = true; break;
            case "way46": destino = way47.transform.position; punto = 47; break;
            case "way47": destino = way48.transform.position; punto = 48; break;
            case "way48": destino = way49.transform.position; punto = 49; break;
            case "way49": destino = way50.transform.position; punto = 50; break;
            case "way50": destino = way51.transform.position; punto = 51; break;
            // way51 ends flight at 30 and way52 restores the cruising speed; both set actualSpeed
            // directly, skipping the ramp.
            case "way51": destino = way52.transform.position; punto = 52; moveSpeed = 30; actualSpeed = moveSpeed; vuelo = false; invertido = false; break;
            case "way52": destino = way53.transform.position; punto = 53; moveSpeed = moveSpeedOrigen; actualSpeed = moveSpeed; vuelo = false; invertido = false; break;
            case "way53": destino = way54.transform.position; punto = 54; break;
            case "way54": destino = way55.transform.position; punto = 55; break;
            // way55 is the last case; way56 has none, so punto stays at 56.
            case "way55": destino = way56.transform.position; punto = 56; break;
        }

        // Any other trigger name leaves the state unchanged.
        if (disparado == "triggerInferior")
            reseteo();
        if (disparado == "triggerLlegada")
            d.rivalLlego = true;
    }
}
