/*
 * Keeps one forced-vibration adapter per bound object id, so a single action instance can drive
 * several vibrating objects. Bind adds to the map, and the other methods look the adapter up by id
 * before forwarding.
 */
using AgentSystem;
using ASETool;
using VallaTor;
using System.Collections.Generic;
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(Singleton = false)]
    class ForcedVibrationAction : MechanicEngineComAction, IForcedVibrationAction
    {
        private Dictionary<string, IForcedVibrationAdpter> _ForcedVibration = new Dictionary<string, IForcedVibrationAdpter>();

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            var comp = _MechanicEngineAdpter.AddComponent<IForcedVibrationAdpter>(objId);
            // Dictionary.Add throws when the same objId is bound twice, so each id can be bound
            // only once per action.
            _ForcedVibration.Add(objId, comp);
            _MechanicEngineComAdpter = comp;
        }
        public void SetVibrationObject(float drivingObjLength, string drivingObjID, float forcedVibrationObjLength, string forcedVibrationObjID, float drivingSwingAngularForced, float drivingSwingAngularBegin)
        {
            // The adapter is looked up by the forced object's id, not the driving one, so Bind
            // must have been called with forcedVibrationObjID.
            var com = GetVibration(forcedVibrationObjID);
            com.SetVibrationObject(drivingObjLength, drivingObjID, forcedVibrationObjLength, forcedVibrationObjID, drivingSwingAngularForced, drivingSwingAngularBegin);
        }

        public float GetSwingAngular(string VibrationID)
        {
            var com = GetVibration(VibrationID);
            return com.GetSwingAngular();
        }

        public float GetSwingAmplitude(string VibrationID)
        {
            var com = GetVibration(VibrationID);
            return com.GetSwingAmplitude();
        }

        protected IForcedVibrationAdpter GetVibration(string ID)
        {
            IForcedVibrationAdpter com = null;
            // TryGetValue leaves com null for an id that was never bound, so that is what
            // GetVibration returns.
            _ForcedVibration.TryGetValue(ID, out com);
            return com;
        }
    }
}
