/*
 * Exposes write-only density and liquid volume setters that pass their values to a BuoyantForce
 * component on the owning MechanicObject. SetOwner must attach the component before any setter is
 * used.
 */
using UnityEngine;
using VlabMechanicEngine;
using Autofac;

namespace VallaTor
{
    [Register(As = typeof(IBuoyantForceAdpter))]
    class BuoyantForceAdpter : MechanicComponentAdpter, IBuoyantForceAdpter
    {
        private BuoyantForce _com;

        public float density
        {
            set { _com.SetDensity(value); }
        }

        public float liquidVolume
        {
            set { _com.SetLiquidVolume(value); }
        }

        public override MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(MechanicObject fo)
        {
            // Reuses a BuoyantForce already on the object and adds one only when none is found.
            _com = fo.GetComponent<BuoyantForce>();
            if (_com == null)
            {
                _com = fo.AddComponent<BuoyantForce>();
            }
        }
    }
}
