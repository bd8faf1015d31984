/*
 * Fixed pulley action resolved from the container: Bind must run first, asking the engine adapter
 * to add an IFixedPulleyAdpter for the object id, before either setter is called.
 */
using Autofac;
using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// Non-singleton. Both setters forward to the adapter, which Bind attaches.
    /// </summary>
    [Register(Singleton = false)]
    public class FixedPulleyAction : MechanicEngineComAction, IFixedPulleyAction
    {
        private IFixedPulleyAdpter _adapter;
        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            _adapter = _MechanicEngineAdpter.AddComponent<IFixedPulleyAdpter>(objId);
            // The same adapter is also kept in the base class's field, so both levels work on one
            // component.
            _MechanicEngineComAdpter = _adapter;
        }

        public void SetLeftForceObject(string objID, Vector3 linkDirection)
        {
            _adapter.SetLeftForceObject(objID, linkDirection);
        }

        public void SetRightForceObject(string objID, Vector3 linkDirection)
        {
            _adapter.SetRightForceObject(objID, linkDirection);
        }
    }
}
