/*
 * Binds an adapter component to an object, then forwards initialisation, force, friction,
 * monitoring and motion-state queries to it unchanged. Bind exits early when the engine adapter is
 * null, leaving adapter unset, so any later call needs a successful Bind first.
 */
using UnityEngine;
using VallaTor;
using Autofac;

namespace BrideLin
{
    [Register(Singleton = false)]
    internal class HuaKuaiAction : MechanicEngineComAction, IHuaKuaiAction
    {
        private IHuaKuaiAdpter adapter;

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            // The same adapter is stored in two places: here, typed for these calls, and in the
            // base class as the generic component adapter.
            adapter = _MechanicEngineAdpter.AddComponent<IHuaKuaiAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }
        public void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID)
        {
            adapter.InitLeftAndRightObjet(leftMaterial, leftObjID, rightMaterial, rightObjID);
        }

        public void AddForce(Vector3 force)
        {
            adapter.AddForce(force);
        }


        public Vector3 GetVelocityMoveState()
        {
            return adapter.GetVelocityMoveState();
        }

        public Vector3 GetAccelerationMoveState()
        {
            return adapter.GetAccelerationMoveState();
        }

        /// <summary>
        /// 设置摩擦力系数
        /// </summary>
        public void SetFriction(float frictionXiShu)
        {
            adapter.SetFriction(frictionXiShu);
        }

        public void SetMonitorState(bool Start)
        {
            adapter.SetMonitorState(Start);
        }
    }
}
