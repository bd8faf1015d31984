/*
 * Binds a simple pendulum component adapter to an object. It forwards the hook and qiuEntityId
 * IDs, a keDuChiID block, an offset and the cycle reading to that adapter. Bind must succeed
 * before any other member is called.
 */
using Autofac;
using UnityEngine;

namespace VallaTor
{
    [Register(Singleton = false)]
    class SimplePendulumAction: MechanicEngineComAction, ISimplePendulumAction
    {
        private ISimplePendulumAdpter adapter;
        public override void Bind(string objId)
        {
            // Without an engine adapter, Bind stops early and leaves the adapter null.
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<ISimplePendulumAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        public void SetObject(string hookEntityId, string qiuEntityId)
        {
            adapter.SetObject(hookEntityId, qiuEntityId);
        }

        public void SetBlock(string keDuChiID)
        {
            adapter.SetBlock(keDuChiID);
        }

        public float GetCycle()
        {
            return adapter.GetCycle();
        }

        public void SetOffset(float offset)
        {
            adapter.SetOffset(offset);
        }
    }
}
