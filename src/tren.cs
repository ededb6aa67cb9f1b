/*
 * Each physics step sets this object's x to 0.65 beyond the object named "tren" and leaves y and z
 * unchanged. It jumps to x −300 when it passes 350.
 */
using System;
using UnityEngine;

[Serializable]
public class tren : MonoBehaviour
{
    public tren ()
    {
    }

    public virtual void FixedUpdate()
    {
       // GameObject.Find searches by name on every step, and it throws here if no object named
       // "tren" exists.
       float x = GameObject.Find("tren").transform.position.x + 0.65f;
        Vector3 vector = transform.position;
        int num2;
        Vector3 vector2;
        float num3;
        vector.x = ( num3 = x);
        Vector3 vector3;
         transform.position = ( vector3 = vector);
        if (!(transform.position.x <= 350))
        {
            num2 = -300;
            vector2 = transform.position;
            float num4;
            vector2.x = ( num4 = num2);
            Vector3 vector4;
             transform.position = ( vector4 = vector2);
        }
    }

    public virtual void Main()
    {
    }
}
