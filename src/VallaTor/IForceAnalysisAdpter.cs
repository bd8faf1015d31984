/*
 * Component adapter that exposes a read-only resulting force vector, finalForce.
 */
using UnityEngine;

namespace VallaTor
{
    public interface IForceAnalysisAdpter : IMechanicEngineComponentAdpter
    {
        Vector3 finalForce { get; }
    }
}
