/*
 * Adapts the engine's ConicalPendulum component for IConicalPendulumAdpter. SetOwner finds or
 * attaches the component on a MechanicObject, SetObject resolves two entity ids through the engine
 * singleton and hands both objects to it, and GetZhouQi reads its result back. SetOwner has to run
 * first, since the other members use _com.
 */
using System;
using UnityEngine;
using Object = System.Object;
using Autofac;
namespace VallaTor
{
    /// <summary>
    /// 圆锥摆的适配器
    /// </summary>
    [Register(As = typeof(IConicalPendulumAdpter))]
    class ConicalPendulumAdpter : MechanicComponentAdpter, IConicalPendulumAdpter
    {
        private VlabMechanicEngine.ConicalPendulum _com;
        public void SetObject(string hookEntityId, string qiuEntityId)
        {
            VlabMechanicEngine.MechanicObject hookMechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(hookEntityId);
            VlabMechanicEngine.MechanicObject qiuMechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(qiuEntityId);
            // If either id is unknown to the engine, the call is dropped silently and the
            // component keeps whatever objects it had before.
            if (hookMechanicObj == null || qiuMechanicObj == null)
            {
                return;
            }
            _com.SetObject(hookMechanicObj, qiuMechanicObj);
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.ConicalPendulum>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.ConicalPendulum>();
            }
        }

        public float GetZhouQi()
        {
            return _com.GetZhouQi();
        }
       
    }
}
