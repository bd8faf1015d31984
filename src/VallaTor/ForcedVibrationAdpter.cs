/*
 * Links a driving object and a forced-vibration object, both found by engine ID, to a
 * ForcedVibration component, and reads back the component's frequency, swing angle and amplitude.
 * SetOwner finds or adds the component and must run before the other members, since each of them
 * goes through it.
 */
using System;
using UnityEngine;
using VlabMechanicEngine;
using Autofac;

namespace VallaTor
{
    [Register(As = typeof(IForcedVibrationAdpter))]
    class ForcedVibrationAdpter : MechanicComponentAdpter, IForcedVibrationAdpter
    {
        private ForcedVibration _com;

        public void SetVibrationObject(float drivingObjLength, string drivingObjID, float forcedVibrationObjLength, string forcedVibrationObjID, float drivingSwingAngularForced, float drivingSwingAngularBegin)
        {
            // Any exception thrown while resolving the objects or configuring the component is
            // caught and only its message is logged, so the caller gets no failure signal.
            try
            {
                MechanicObject drivingObj = MechanicEngine.GetInstance().GetObject(drivingObjID);
                MechanicObject forcedVibrationObj = MechanicEngine.GetInstance().GetObject(forcedVibrationObjID);
                // The driving object is checked first, so when both IDs are unknown only that
                // error is logged and nothing is configured.
                if (drivingObj == null)
                {
                    Debug.LogError("驱动摆对象为空");
                    return;
                }
                if (forcedVibrationObj == null)
                {
                    Debug.LogError("受迫摆对象为空");
                    return;
                }

                // The component receives the objects' Unity transforms rather than the engine
                // objects, with the lengths and angles passed through unchanged.
                Transform drivingObjTrans = drivingObj.UnityObject.transform;
                Transform forcedVibrationObjTrans = forcedVibrationObj.UnityObject.transform;

                _com.SetVibrationObject(drivingObjLength, drivingObjTrans, forcedVibrationObjLength, forcedVibrationObjTrans
                    , drivingSwingAngularForced, drivingSwingAngularBegin);
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogError("Error: " + exception.Message);
            }
        }
        public float GetFrequency()
        {
            return _com.Frequency;
        }

        public float GetSwingAngular()
        {
            return _com.SwingAngular;
        }

        public float GetSwingAmplitude()
        {
            return _com.SwingAmplitude;
        }

        public override MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(MechanicObject fo)
        {
            _com = fo.GetComponent<ForcedVibration>();
            if (_com == null)
            {
                _com = fo.AddComponent<ForcedVibration>();
            }
        }
    }
}
