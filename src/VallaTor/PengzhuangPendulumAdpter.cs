/*
 * Adapter that wires the engine's PengzhuangPendulum component to two hook and xiaoqiu pairs.
 * SetOwner finds or attaches the component, and SetObject resolves the four entity ids through the
 * engine singleton before passing them on with energyLoss. SetOwner must run first, since
 * SetObject uses _com.
 */
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(As = typeof(IPengzhuangPendulumAdpter))]
    class PengzhuangPendulumAdpter : MechanicComponentAdpter, IPengzhuangPendulumAdpter
    {
        private VlabMechanicEngine.PengzhuangPendulum _com;
        public void SetObject(string hook1, string xiaoqiu1, string hook2,string xiaoqiu2,float energyLoss)
        {
            VlabMechanicEngine.MechanicObject hook1MechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(hook1);
            VlabMechanicEngine.MechanicObject xiaoqiu1MechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(xiaoqiu1);
            VlabMechanicEngine.MechanicObject hook2MechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(hook2);
            VlabMechanicEngine.MechanicObject xiaoqiu2MechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(xiaoqiu2);
            // All four ids must resolve; a single unknown id cancels the whole call and leaves any
            // earlier configuration in place.
            if (hook1MechanicObj == null || xiaoqiu1MechanicObj == null || hook2MechanicObj == null || xiaoqiu2MechanicObj == null)
            {
                return;
            }
            _com.SetObject(hook1MechanicObj, xiaoqiu1MechanicObj, hook2MechanicObj, xiaoqiu2MechanicObj, energyLoss);
        }
        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.PengzhuangPendulum>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.PengzhuangPendulum>();
            }
        }
    }
}
