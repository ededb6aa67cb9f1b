/*
 * Places the camera behind and above a target after each frame's movement, damping yaw and height
 * while the trailing distance grows with Car22.miVelocidadRelativa. Distance and aim height step
 * between two ranges chosen by Car22.tiempoVolcado and are stored back in d.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow22 : MonoBehaviour
{
    private Car22 car;
    private float velocidad;
    public UnityEngine.Transform target;
    [System.NonSerialized]
    public static float distancia;
    private float deltaTarget;
    public float subStepsH;
    public float subStepsR;
    private float rvelocidad;
    public  SmoothFollow22() {
    }
    public virtual void Awake() {
        this.car = (Car22)((UnityEngine.Component)((UnityEngine.Component)this.transform).GetComponent(typeof(Car22)));
        SmoothFollow22.distancia = d.distanciaCam;
        this.deltaTarget = d.deltaTargetCam;
        this.rvelocidad = (int)0;
    }
    public virtual void LateUpdate() {
        // Early out if we don't have a target
        if (!(bool)(UnityEngine.Object)this.target)
            return;
        // Steps are per frame: below a tiempoVolcado of 2 the distance grows 0.1 a frame to 4.5
        // (25 frames from 2); otherwise it shrinks toward 2 and the aim drops toward 0.2.
        if (!(Car22.tiempoVolcado >= 2)) {
            if (!(d.distanciaCam >= 4.5f)) {
                d.distanciaCam = d.distanciaCam + 0.1f;
                SmoothFollow22.distancia = d.distanciaCam;
            }
            if (!(d.deltaTargetCam >= 1f)) {
                d.deltaTargetCam = d.deltaTargetCam + 0.02f;
                this.deltaTarget = d.deltaTargetCam;
            }
        } else {
            if (!(d.distanciaCam <= 2f)) {
                d.distanciaCam = d.distanciaCam - 0.1f;
                SmoothFollow22.distancia = d.distanciaCam;
            }
            if (!(d.deltaTargetCam <= 0.2f)) {
                d.deltaTargetCam = d.deltaTargetCam - 0.01f;
                this.deltaTarget = d.deltaTargetCam;
            }
        }
        this.velocidad = Car22.miVelocidadRelativa;
        // Closes a fifth of the gap each frame: going from 0 toward 10 it reads 2, then 3.6.
        this.rvelocidad = this.rvelocidad + ((this.velocidad - this.rvelocidad) / 5f);
        // Calculate the current rotation angles
        var wantedRotationAngle = this.target.eulerAngles.y;
        var wantedHeight = this.target.position.y + this.deltaTarget;
        var currentRotationAngle = this.transform.eulerAngles.y;
        // The subSteps fields times deltaTime are the Lerp fractions below; Lerp clamps them, so 1
        // or more snaps to the target.
        var currentHeight = this.transform.position.y;
        // Damp the rotation around the y-axis
        currentRotationAngle = UnityEngine.Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.subStepsR * UnityEngine.Time.deltaTime);
        // Damp the height
        currentHeight = UnityEngine.Mathf.Lerp(currentHeight, wantedHeight, this.subStepsH * UnityEngine.Time.deltaTime);
        // Convert the angle into a rotation
        var currentRotation = UnityEngine.Quaternion.Euler(0, currentRotationAngle, 0);
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        this.transform.position = this.target.position;
        // Trails by distance plus a tenth of the speed: 4.5 + 20/10 = 6.5 units.
        this.transform.position = this.transform.position - (currentRotation * UnityEngine.Vector3.forward * (distancia + this.velocidad / 10f));
        var nCam = 0F;
        nCam = UnityEngine.Mathf.Abs(UnityEngine.GameObject.Find("Car").transform.eulerAngles.x);
        // Tilt under 90 degrees of the object named "Car" lifts the camera by tilt/200, capped at
        // 0.3; 90 or more adds nothing.
        if (!(nCam >= 90)) {
            nCam = nCam / 200f;
            if (!(nCam <= 0.3f))
                nCam = 0.3f;
        } else {
            nCam = 0;
        }
        // Set the height of the camera
        var valor1 = currentHeight + nCam;
        // position gives back a struct copy, so y is set on the copy and written back, keeping the
        // x-z offset.
        var vet1 = this.transform.position;
        var valor = 0F;
        vet1.y = valor = valor1;
        this.transform.position = vet1;
        // Always look at the target
        this.transform.LookAt(this.target);
    }
    public virtual void Main() {
    }
}
