/*
 * Adapter for the engine's QuXianYunDong component. After SetOwner finds or attaches it, callers
 * Init it with a force and a radius, toggle monitoring, push the net external force through
 * FinalForce, and register a callback that receives a bool rotation state.
 */
using System;
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(As = typeof(IQuXianYunDongAdpter))]
    class QuXianYunDongAdpter : MechanicComponentAdpter, IQuXianYunDongAdpter
    {
        private VlabMechanicEngine.QuXianYunDong _com;
        public void Init(Vector3 force, float radius)
        {
            _com.Init(force, radius);
        }

        public void SetMonitorState(bool Start)
        {
            _com.SetMonitorState(Start);
        }

        public Vector3 FinalForce //外部调用获得该对象受到的合外力
        {
            set
            {
                _com.FinalForce = value;
            }
        }

        /// <summary>
        /// The callback is handed to the component as is; when it fires and what the bool carries
        /// are decided by QuXianYunDong.
        /// </summary>
        public void isRotateEvent(Action<bool> rotateState)
        {
            _com.isRotateEvent(rotateState);
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.QuXianYunDong>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.QuXianYunDong>();
            }
        }
    }
}
