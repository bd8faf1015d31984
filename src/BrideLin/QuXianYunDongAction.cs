/*
 * Binds an adapter component to an object and forwards Init, monitoring, the write-only FinalForce
 * and the rotation-event registration to it. Bind returns early when the engine adapter is null,
 * leaving adapter unset, so every forwarded member needs a successful Bind first.
 */
using VallaTor;
using Autofac;
using System;
using UnityEngine;

namespace BrideLin
{
    [Register(Singleton = false)]
    internal class QuXianYunDongAction : MechanicEngineComAction, IQuXianYunDongAction
    {
        private IQuXianYunDongAdpter adapter;


        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<IQuXianYunDongAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        public void Init(Vector3 force, float radius)
        {
            adapter.Init(force, radius);
        }

        public void SetMonitorState(bool Start)
        {
            adapter.SetMonitorState(Start);
        }

        public Vector3 FinalForce { set => adapter.FinalForce = value; }

        public void isRotateEvent(Action<bool> rotateState)
        {
            adapter.isRotateEvent(rotateState);
        }
    }
}
