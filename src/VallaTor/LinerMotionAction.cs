/*
 * Exposes the acceleration and velocity of a linear-motion component bound to an engine object.
 * Bind attaches the adapter, and both getters return Vector3.zero while no adapter is bound, so
 * they can be called before Bind.
 */
using AgentSystem;
using ASETool;
using VallaTor;
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(Singleton = false)]
    public class LinerMotionAction : MechanicEngineComAction, ILinerMotionAction
    {
        ILinerMotionAdpter _adapter;

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            _adapter = _MechanicEngineAdpter.AddComponent<ILinerMotionAdpter>(objId);
            _MechanicEngineComAdpter = _adapter;
        }

        public Vector3 acceleration
        {
            get 
            {
                // Zero doubles as the no-adapter value, so it cannot be told apart from a body at
                // rest.
                if (_adapter == null) return Vector3.zero;
                return _adapter.acceleration; 
            }
        }

        public Vector3 lineVelocity
        {
            get
            {
                if (_adapter == null) return Vector3.zero;
                return _adapter.lineVelocity;
            }
        }
    }
}
