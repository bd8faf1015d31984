/*
 * Engine component set up with two objects, each with an integer material, that accepts forces and
 * friction and reports velocity and acceleration.
 */
using UnityEngine;
using VallaTor;


namespace BrideLin
{
    public interface IHuaKuaiAction : IMechanicEngineComAction
    {
        void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID);

        void AddForce(Vector3 force);

        Vector3 GetVelocityMoveState();

        Vector3 GetAccelerationMoveState();

        void SetFriction(float frictionXiShu);        

        void SetMonitorState(bool Start);
    }
}
