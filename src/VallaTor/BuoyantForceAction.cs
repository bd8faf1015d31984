/*
 * Binds a buoyancy adapter to an object and exposes two write-only properties that push density
 * and liquid volume into it. Bind returns early when the engine adapter is null, so neither
 * property can be assigned until Bind has succeeded.
 */
using UnityEngine;
using Autofac;

namespace VallaTor
{
    [Register(Singleton = false)]
    public class BuoyantForceAction : MechanicEngineComAction, IBuoyantForceAction
    {
        private IBuoyantForceAdpter adapter;

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<IBuoyantForceAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        /// <summary>
        /// 密度
        /// </summary>
        public float density { set => adapter.density = value; }

        /// <summary>
        /// 液体容积
        /// </summary>
        public float liquidVolume { set => adapter.liquidVolume = value; }
    }
}
