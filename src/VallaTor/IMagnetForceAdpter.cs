/*
 * Bar magnet set from sPoint, nPoint and mps. It computes the force at a point and reports absorb
 * limits.
 */
using UnityEngine;

namespace VallaTor
{
    public interface IMagnetForceAdpter : IMechanicEngineComponentAdpter
    {
     void SetBarMagnetComponent(Vector3 sPoint, Vector3 nPoint, float mps);

        Vector3 GetMagnetForce(Vector3 point, Vector3 MagneticField);

        float GetMaxAbsorbDistance();

        float GetMaxAbsorbMass();
    }
}
