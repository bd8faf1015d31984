using UnityEngine;
using VlabMechanicEngine;
using Autofac;

namespace VallaTor
{
    /// <summary>
    /// Registered as IFixedPulleyAdpter and wraps the owner's FixedPulley component.
    /// </summary>
    [Register(As = typeof(IFixedPulleyAdpter))]
    class FixedPulleyAdpter : MechanicComponentAdpter, IFixedPulleyAdpter
    {
        private FixedPulley _com;

        public override MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(MechanicObject mo)
        {
            _com = mo.GetComponent<FixedPulley>();
            if (_com == null)
            {
                _com = mo.AddComponent<FixedPulley>();
            }
        }

        /// <summary>
        /// An unknown id is ignored silently, and the previous left object stays in place.
        /// </summary>
        public void SetLeftForceObject(string objID, Vector3 linkDirection)
        {
            MechanicObject forceObj = MechanicEngine.GetInstance().GetObject(objID);
            if (forceObj == null) return;
            _com.SetLeftForceObject(forceObj, linkDirection);
        }

        public void SetRightForceObject(string objID, Vector3 linkDirection)
        {
            MechanicObject forceObj = MechanicEngine.GetInstance().GetObject(objID);
            if (forceObj == null) return;
            _com.SetRightForceObject(forceObj, linkDirection);
        }
    }
}
