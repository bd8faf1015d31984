/*
 * Binds a collider adapter to an object and exposes a write-only BounceMaterial that passes each
 * material number to it. If the engine adapter is null, Bind returns early and the property has no
 * adapter to set.
 */
using UnityEngine;
using Autofac;

namespace VallaTor
{
    [Register(Singleton = false)]
    public class ForceColliderAction : MechanicEngineComAction, IForceColliderAction
    {
        private IColliderAdpter adapter;

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<IColliderAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        /// <summary>
        /// 碰撞体材料的编号
        /// </summary>
        public int BounceMaterial { set => adapter.BounceMaterial = value; }
    }
}
