/*
 * Sets left and right force objects by ID, each with a link direction.
 */
using UnityEngine;

namespace VallaTor
{
    public interface IFixedPulleyAction:IMechanicEngineComAction
    {
        void SetLeftForceObject(string objID, Vector3 linkDirection);
        void SetRightForceObject(string objID, Vector3 linkDirection);
    }
}
