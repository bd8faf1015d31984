/*
 * Wraps the engine's ForceCollider component on a MechanicObject so callers can set its bounce
 * material through IColliderAdpter; SetOwner must run before BounceMaterial is assigned, because
 * the setter dereferences _com.
 */
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(As = typeof(IColliderAdpter))]
    class ColliderAdpter : MechanicComponentAdpter, IColliderAdpter
    {
        private VlabMechanicEngine.ForceCollider _com;

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            // An existing ForceCollider is reused and one is added only when none is found.
            _com = fo.GetComponent<VlabMechanicEngine.ForceCollider>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.ForceCollider>();
            }
        }

        public int BounceMaterial 
        {
            set
            {
                _com.SetBounceMaterial(value);
                Debug.LogError(value);
            }
        }
    }
}
