// Stand-in for the force and motion components of the mechanics engine VlabMechanicEngine (it
// can't be had here).
using System;
using UnityEngine;

namespace VlabMechanicEngine
{
    public class BuoyantForce : MechanicComponent
    {
        public void SetDensity(float density) => throw new NotImplementedException();
        public void SetLiquidVolume(float volume) => throw new NotImplementedException();
    }

    public class ForceCollider : MechanicComponent
    {
        internal float Restitution => throw new NotImplementedException();
        public void SetBounceMaterial(int material) => throw new NotImplementedException();
    }

    public class ForceFriction : MechanicComponent
    {
        public void SetSurfaceMaterial(int material) => throw new NotImplementedException();
    }

    public class HuaKuai : BaseEnergy
    {
        public void AddForce(Vector3 force) => throw new NotImplementedException();
        public void SetFriction(float friction) => throw new NotImplementedException();
        public void SetMonitorState(bool start) => throw new NotImplementedException();
        public Vector3 GetVelocityMoveState() => throw new NotImplementedException();
        public Vector3 GetAccelerationMoveState() => throw new NotImplementedException();
    }

    public class QiDianDaoGui : BaseEnergy
    {
    }

    public class LinerMotion : ForceMotion
    {
    }

    public class QuXianYunDong : MechanicComponent
    {
        public Vector3 FinalForce { set => throw new NotImplementedException(); }
        public void Init(Vector3 force, float radius) => throw new NotImplementedException();
        public void SetMonitorState(bool isMonitor) => throw new NotImplementedException();
        public void isRotateEvent(Action<bool> rotateState) => throw new NotImplementedException();
    }

    public class SmallCar : MechanicComponent
    {
        public void init(float radius, string[] wheelIds) => throw new NotImplementedException();
        public void SetMonitorState(bool isStart) => throw new NotImplementedException();
    }

    public class MagnetForce : MechanicComponent
    {
        public void SetBarMagnetComponent(Vector3 sPoint, Vector3 nPoint, float mps) => throw new NotImplementedException();
        public Vector3 GetMagnetForce(Vector3 point, Vector3 magneticField) => throw new NotImplementedException();
        public float GetMaxAbsorbDistance() => throw new NotImplementedException();
        public float GetMaxAbsorbMass() => throw new NotImplementedException();
    }

    public class HaiMianModel : MechanicComponent
    {
        public void Init(float volume, float elasticModulus) => throw new NotImplementedException();
        public void OnSuperOrDownPosition(string objId, float contactArea, float mass) => throw new NotImplementedException();
        public float GetSinkHeight() => throw new NotImplementedException();
    }
}
