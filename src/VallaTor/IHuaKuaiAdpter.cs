/*
 * Sets left and right objects with their materials, applies forces, and sets friction and
 * monitoring. It reads velocity and acceleration vectors.
 */
using UnityEngine;

namespace VallaTor
{
    public interface IHuaKuaiAdpter:IMechanicEngineComponentAdpter
    {
        void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID);
        void AddForce(Vector3 force);

        Vector3 GetVelocityMoveState();

        Vector3 GetAccelerationMoveState();

        void SetFriction(float frictionXiShu);

        void SetMonitorState(bool Start);
    }
}
