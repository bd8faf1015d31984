/*
 * Engine component that takes volume, tanXingMoLiang and per-object contact area and mass, and
 * reports a sink height.
 */
using UnityEngine;
using VallaTor;


namespace BrideLin
{
    public interface IHaiMianAction : IMechanicEngineComAction
    {
        void Init(float volume,float tanXingMoLiang);
        void OnSuperOrDownPosition(string objID, float contactArea,float mass);
        float GetSinkHeight();
    }
}
