/*
 * Lets callers attach objects to a Leverage component by engine ID at a given distance, detach
 * them, read its offset angle and subscribe to angle changes. SetOwner finds or adds the Leverage
 * component and must run first, since every member goes through it.
 */
using System;
using VlabMechanicEngine;
using Autofac;

namespace VallaTor
{
    [Register(As = typeof(ILeverageAdpter))]
    class LeverageAdpter : MechanicComponentAdpter,ILeverageAdpter
    {
        private Leverage _com;

        public override MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(MechanicObject mo)
        {
            _com = mo.GetComponent<Leverage>();
            if (_com == null)
            {
                _com = mo.AddComponent<Leverage>();
            }
        }

        public float offsetAngular
        {
            get { return _com.GetOffsetAngular(); }
        }

        public void AddMechanicObject(string objID, float distance)
        {
            // Unknown IDs are ignored silently, so the caller cannot tell whether the object was
            // added.
            MechanicObject obj = MechanicEngine.GetInstance().GetObject(objID);
            if (obj==null)
            {
                return;
            }
            _com.AddMechanicObject(obj,distance);
        }

        public void AddOffsetAngularChangedCallback(Action<float> callback)
        {
            // Callbacks accumulate through +=, and this class offers no way to remove one.
            _com.OffsetAngularChangedCallback += callback;
        }

        public void RemoveMechanicObject(string objID)
        {
            MechanicObject obj = MechanicEngine.GetInstance().GetObject(objID);
            if (obj==null)
            {
                return;
            }
            _com.RemoveMechanicObject(obj);
        }
    }
}
