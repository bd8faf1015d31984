/*
 * Adapter mirror of ILinerMotionAction with the same two read-only vectors.
 */
using UnityEngine;

namespace VallaTor
{
    public interface ILinerMotionAdpter : IMechanicEngineComponentAdpter
    {
        Vector3 acceleration { get; }
        Vector3 lineVelocity { get; }
    }
}
