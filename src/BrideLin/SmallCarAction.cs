/*
 * Binds an adapter component to an object and passes the radius, the wheel ID array and the
 * monitor flag straight to it. If the engine adapter is null, Bind returns without setting
 * adapter, so Init and SetMonitorState need a successful Bind first.
 */
using VallaTor;
using Autofac;
using UnityEngine;

namespace BrideLin
{
    [Register(Singleton = false)]
    internal class SmallCarAction : MechanicEngineComAction, ISmallCarAction
    {
        private ISmallCarAdpter adapter;

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<ISmallCarAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        public void Init(float radius, string[] lunziID)
        {
            adapter.Init(radius, lunziID);
        }

        public void SetMonitorState(bool isStart)
        {
            adapter.SetMonitorState(isStart);
        }
    }
}
