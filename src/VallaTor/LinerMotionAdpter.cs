/*
 * Attaches the engine's LinerMotion component to a MechanicObject and reads its motion back as
 * Unity vectors. Both properties go through the ForceMotion type and return Vector3.zero until
 * SetOwner has supplied a component.
 */
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(As = typeof(ILinerMotionAdpter))]
    internal class LinerMotionAdpter : MechanicComponentAdpter, ILinerMotionAdpter
    {
        private VlabMechanicEngine.LinerMotion _com;

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.LinerMotion>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.LinerMotion>();
            }
        }

        public Vector3 acceleration
        {
            get 
            {
                if (_com == null) return Vector3.zero;
                // The cast reaches GetAcceleration on the ForceMotion type; lineVelocity below
                // uses the same path for GetVelocity.
                return ((VlabMechanicEngine.ForceMotion)_com).GetAcceleration(); 
            }
        }

        public Vector3 lineVelocity
        {
            get
            {
                if (_com == null) return Vector3.zero;
                return ((VlabMechanicEngine.ForceMotion)_com).GetVelocity();
            }
        }
    }
}
