// Stand-in for the simple-machine components of the mechanics engine VlabMechanicEngine (it can't
// be had here).
using System;
using UnityEngine;

namespace VlabMechanicEngine
{
    public class Leverage : MechanicComponent
    {
        public Action<float> OffsetAngularChangedCallback;
        public float GetOffsetAngular() => throw new NotImplementedException();
        public void AddMechanicObject(MechanicObject mo, float distance) => throw new NotImplementedException();
        public void RemoveMechanicObject(MechanicObject mo) => throw new NotImplementedException();
    }

    public class Pulley : MechanicComponent
    {
        public Vector3 GetBalanceForce() => throw new NotImplementedException();
        public int GetPulleyType() => throw new NotImplementedException();
        public void SetUpObject(MechanicObject mo) => throw new NotImplementedException();
        public void SetDownObject(MechanicObject mo) => throw new NotImplementedException();
        public void SetLeftObject(MechanicObject mo, Func<Vector3> pulleyPoint, Func<Vector3> linkPoint) => throw new NotImplementedException();
        public void SetRightObject(MechanicObject mo, Func<Vector3> pulleyPoint, Func<Vector3> linkPoint) => throw new NotImplementedException();
        public void RemoveUpObject() => throw new NotImplementedException();
        public void RemoveDownObject() => throw new NotImplementedException();
        public void RemoveLeftObject() => throw new NotImplementedException();
        public void RemoveRightObject() => throw new NotImplementedException();
    }

    public class PulleyBlock : MechanicComponent
    {
        public Vector3 GetBalanceForce() => throw new NotImplementedException();
        public int GetLineCount() => throw new NotImplementedException();
        public void SetPulleyLinkType(int movingPulleyCount, int fixedPulleyCount, bool isLineRight) => throw new NotImplementedException();
        public void SetMovingPulleyMass(float mass) => throw new NotImplementedException();
        public void SetHookObject(MechanicObject mo) => throw new NotImplementedException();
        public void SetLinkObject(MechanicObject mo) => throw new NotImplementedException();
        public void SetMeasureObject(MechanicObject mo, Func<Vector3> point1, Func<Vector3> point2) => throw new NotImplementedException();
        public void RemoveHookObject() => throw new NotImplementedException();
        public void RemoveLinkObject() => throw new NotImplementedException();
        public void RemoveMeasureObject() => throw new NotImplementedException();
    }

    public class SpringDynamometer : MechanicComponent
    {
        public Action<float> DeformationChangedCallback;
        public Action<Vector3> HookObjectPositionChangedCallback;
        public void SetElasticityCoefficien(float k) => throw new NotImplementedException();
        public float GetSpringForce() => throw new NotImplementedException();
        public void SetVelocity(Vector3 velocity) => throw new NotImplementedException();
        public void SetRingLinkObject(MechanicObject mo) => throw new NotImplementedException();
        public void SetHookLinkObject(MechanicObject mo, Func<Vector3> point1, Func<Vector3> point2) => throw new NotImplementedException();
        public bool SetMoveDistance(Vector3 distance) => throw new NotImplementedException();
        public void SetDeformation(float deformation, bool isMoving) => throw new NotImplementedException();
    }

    public class FixedPulley : MechanicComponent
    {
        public void SetLeftForceObject(MechanicObject mo, Vector3 direction) => throw new NotImplementedException();
        public void SetRightForceObject(MechanicObject mo, Vector3 direction) => throw new NotImplementedException();
    }
}
