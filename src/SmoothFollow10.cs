/*
 * Moves a chase camera each late frame, only while target is set: yaw and height ease toward the
 * target's, the camera sits behind the target at a speed-dependent distance, gains pitch-based
 * lift, then looks at the target.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow10 : MonoBehaviour
{
	private Car10 car;

	private float velocidad;

	public Transform target;

	private float distancia;

	private float deltaTarget;

	public float subStepsH;

	public float subStepsR;

	private float rvelocidad;

	public virtual void Awake()
	{
		car = (Car10)transform.GetComponent(typeof(Car10));
		rvelocidad = 0;
		distancia = d.distanciaCam;
		deltaTarget = d.deltaTargetCam;
	}

	public virtual void LateUpdate()
	{
		float num = default(float);
		if (!(bool)target)
		{
			return;
		}
		// Shared distance and height offset in d grow each frame until 5 and 1.
		if (!(d.distanciaCam >= 5f))
		{
			d.distanciaCam += 0.1f;
			distancia = d.distanciaCam;
		}
		if (!(d.deltaTargetCam >= 1f))
		{
			d.deltaTargetCam += 0.02f;
			deltaTarget = d.deltaTargetCam;
		}
		velocidad = Car10.miVelocidadRelativa;
		// Closes a fifth of the gap per frame: 0 toward 50 gives 10, 18, 24.4.
		rvelocidad += (velocidad - rvelocidad) / 5f;
		float x = target.eulerAngles.y;
		float num2 = target.position.y + deltaTarget;
		float x2 = transform.eulerAngles.y;
		float num3 = transform.position.y;
		x2 = Mathf.LerpAngle(x2, x, subStepsR * Time.deltaTime);
		num3 = Mathf.Lerp(num3, num2, subStepsH * Time.deltaTime);
		Quaternion quaternion = Quaternion.Euler(0f, x2, 0f);
		transform.position = target.position;
		transform.position -= quaternion * Vector3.forward * (distancia + rvelocidad / 10f);
		num = Mathf.Abs(GameObject.Find("Car").transform.eulerAngles.x);
		// Pitch under 90 lifts by pitch/200, capped at 0.3; 90 and up adds nothing.
		if (!(num >= 90))
		{
			num /= 200f;
			if (!(num <= 0.3f))
			{
				num = 0.3f;
			}
		}
		else
		{
			num = 0;
		}
		float num4 = num3 + num;
		Vector3 position = transform.position;
		float num5;
		position.y = num5 = num4;
		Vector3 vector;
		transform.position = vector = position;
		transform.LookAt(target);
	}

	public virtual void Main()
	{
	}
}
