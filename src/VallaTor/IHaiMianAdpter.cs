/*
 * After Init, reports objects placed on it by ID, contact area and mass, and returns a sink
 * height.
 */
using UnityEngine;

namespace VallaTor
{
    public interface IHaiMianAdpter : IMechanicEngineComponentAdpter
    {
        void Init(float volume, float tanXingMoLiang);
        void OnSuperOrDownPosition(string objID, float contactArea, float mass);
        float GetSinkHeight();
    }
}
