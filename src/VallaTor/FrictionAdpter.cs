/*
 * Exposes the engine's ForceFriction component through IFritionAdpter. SetOwner finds or adds it
 * on the owning MechanicObject, and MaterialType writes pass straight to SetSurfaceMaterial, so
 * SetOwner must come first.
 */
using Autofac;

namespace VallaTor
{
    [Register(As = typeof(IFritionAdpter))]
    class FrictionAdpter : MechanicComponentAdpter, IFritionAdpter
    {
        private VlabMechanicEngine.ForceFriction _com;
        public int MaterialType
        {
            set
            {
                _com.SetSurfaceMaterial(value);
                UnityEngine.Debug.LogError(value);
            }
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            // Reusing an existing ForceFriction lets several adapters bound to the same object
            // share one component.
            _com = fo.GetComponent<VlabMechanicEngine.ForceFriction>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.ForceFriction>();
            }
        }
    }
}
