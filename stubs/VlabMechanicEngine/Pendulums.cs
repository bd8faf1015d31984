// Stand-in for the pendulum and vibration components of the mechanics engine VlabMechanicEngine
// (it can't be had here).
using System;
using UnityEngine;

namespace VlabMechanicEngine
{
    public class SimplePendulum : MechanicComponent
    {
        public void SetObject(MechanicObject hook, MechanicObject ball) => throw new NotImplementedException();
        public void SetOffset(float offset) => throw new NotImplementedException();
        public void SetBlock(MechanicObject block) => throw new NotImplementedException();
        public float GetCycle() => throw new NotImplementedException();
    }

    public class ConicalPendulum : MechanicComponent
    {
        public void SetObject(MechanicObject hook, MechanicObject ball) => throw new NotImplementedException();
        public float GetZhouQi() => throw new NotImplementedException();
    }

    public class PengzhuangPendulum : MechanicComponent
    {
        public void SetObject(MechanicObject hook1, MechanicObject ball1, MechanicObject hook2, MechanicObject ball2, float energyLoss) => throw new NotImplementedException();
    }

    public class ForcedVibration : MechanicComponent
    {
        public void SetVibrationObject(float drivingLength, Transform driving, float forcedLength, Transform forced, float angularForced, float angularBegin) => throw new NotImplementedException();
        public float Frequency => throw new NotImplementedException();
        public float SwingAngular => throw new NotImplementedException();
        public float SwingAmplitude => throw new NotImplementedException();
    }

    public class SpringForcedVibration : MechanicComponent
    {
        public float DrivingVibrationFrequency { set => throw new NotImplementedException(); }
        public float NaturalFrequency { set => throw new NotImplementedException(); }
        public void UpdateDrivingFrequency() => throw new NotImplementedException();
        public void SetVibrationObject(float drivingFrequency, Transform root, Transform[] springs, float naturalFrequency, float drivingAmplitude, int index) => throw new NotImplementedException();
    }
}
