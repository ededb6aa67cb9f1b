// Stand-in for Skidmarks, a script of Unity's standard assets that the cars use. It keeps the
// marks (no mesh is drawn): each new mark links to the one it continues, and AddSkidMark returns
// the new mark's index. The smoke is a ParticleEmitter on a child of the Skidmarks object.
using System.Collections.Generic;
using UnityEngine;

public class Skidmarks : MonoBehaviour
{
    public struct Marca
    {
        public Vector3 posicion, normal;
        public float intensidad;
        public int anterior;
    }

    public readonly List<Marca> marcas = new List<Marca>();

    public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
    {
        marcas.Add(new Marca { posicion = pos, normal = normal, intensidad = Mathf.Clamp01(intensity), anterior = lastIndex });
        return marcas.Count - 1;
    }
}
