/*
 * Adapter over the engine's MagnetForce component. SetOwner finds or attaches it,
 * SetBarMagnetComponent configures it from sPoint, nPoint and mps, and the getters return the
 * force at a point in a given field and the maximum absorb distance and mass. Every member except
 * SetOwner needs _com, so SetOwner runs first.
 */
using System;
using UnityEngine;
using Object = System.Object;
using Autofac;
namespace VallaTor
{
    [Register(As = typeof(IMagnetForceAdpter))]
    class MagnetForceAdpter : MechanicComponentAdpter, IMagnetForceAdpter
    {
        private VlabMechanicEngine.MagnetForce _com;
        public void SetBarMagnetComponent(Vector3 sPoint, Vector3 nPoint, float mps)
        {
            _com.SetBarMagnetComponent(sPoint, nPoint, mps);
        }

        public Vector3 GetMagnetForce(Vector3 point, Vector3 MagneticField)
        {
            return _com.GetMagnetForce(point, MagneticField);
        }

        public float GetMaxAbsorbDistance()
        {
            return _com.GetMaxAbsorbDistance();
        }

        public float GetMaxAbsorbMass()
        {
            return _com.GetMaxAbsorbMass();
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.MagnetForce>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.MagnetForce>();
            }
        }
    }
}
