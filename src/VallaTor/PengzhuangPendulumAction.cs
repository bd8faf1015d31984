/*
 * Binds a pendulum component adapter to an object. It forwards two hook and xiaoqiu ID pairs, plus
 * an energy loss value, to that adapter.
 */
using Autofac;
using UnityEngine;

namespace VallaTor
{
    [Register(Singleton = false)]
    class PengzhuangPendulumAction : MechanicEngineComAction, IPengzhuangPendulumAction
    {
        private IPengzhuangPendulumAdpter adapter;
        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<IPengzhuangPendulumAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        public void SetObject(string hook1, string xiaoqiu1, string hook2, string xiaoqiu2,float energyLoss)
        {
            // Calling SetObject before Bind, or after a Bind that found no engine adapter, logs an
            // error and does nothing.
            if (adapter == null)
            {
                Debug.LogError("Please Bind PengzhuangPendulum First!");
                return;
            }
            adapter.SetObject(hook1, xiaoqiu1, hook2, xiaoqiu2,energyLoss);
        }
    }

}
