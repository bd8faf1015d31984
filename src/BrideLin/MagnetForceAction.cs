/*
 * Binds an adapter component to an object and forwards the magnet setup and the force and absorb
 * queries to it. Bind stops early when the engine adapter is null, so the adapter field is only
 * usable after Bind has succeeded.
 */
using VallaTor;
using Autofac;
using UnityEngine;

namespace BrideLin
{
    [Register(Singleton = false)]
    internal class MagnetForceAction : MechanicEngineComAction, IMagnetForceAction
    {
        private IMagnetForceAdpter adapter;

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<IMagnetForceAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        public void SetBarMagnetComponent(Vector3 sPoint, Vector3 nPoint, float mps)
        {
            adapter.SetBarMagnetComponent(sPoint, nPoint, mps);
        }

        public Vector3 GetMagnetForce(Vector3 point, Vector3 MagneticField)
        {
            // The result is whatever the adapter computes from the point and field; nothing is
            // cached or adjusted here.
            return adapter.GetMagnetForce(point, MagneticField);
        }

        public float GetMaxAbsorbDistance()
        {
            return adapter.GetMaxAbsorbDistance();
        }

        public float GetMaxAbsorbMass()
        {
            return adapter.GetMaxAbsorbMass();
        }
    }
}
