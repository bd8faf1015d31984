/*
 * Action-layer wrapper that attaches a friction adapter to an engine object in Bind and forwards
 * MaterialType writes to it. Setting MaterialType before a successful Bind dereferences a null
 * adapter.
 */
using AgentSystem;
using ASETool;
using VallaTor;
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(Singleton = false)]
    class ForceFritionAction : MechanicEngineComAction, IForceFrictionAction
    {
        IFritionAdpter adapter;
        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<IFritionAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }
        public int MaterialType
        {
            set
            {
                adapter.MaterialType = value;
            }
        }
    }
    
}
