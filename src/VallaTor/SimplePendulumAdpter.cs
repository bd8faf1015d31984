/*
 * Connects callers to the engine's SimplePendulum component. SetOwner finds or attaches it,
 * SetObject resolves the hook and qiu entity ids, SetOffset and SetBlock adjust it, and GetCycle
 * reads a value back. Ids are looked up through the engine singleton, and SetOwner must come first
 * because the other members use _com.
 */
using UnityEngine;
using Autofac;
namespace VallaTor
{
    /// <summary>
    /// 单摆的适配器
    /// </summary>
    [Register(As = typeof(ISimplePendulumAdpter))]
    class SimplePendulumAdpter : MechanicComponentAdpter, ISimplePendulumAdpter
    {
        private VlabMechanicEngine.SimplePendulum _com;
        public void SetObject(string hookEntityId, string qiuEntityId)
        {
            VlabMechanicEngine.MechanicObject hookMechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(hookEntityId);
            VlabMechanicEngine.MechanicObject qiuMechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(qiuEntityId);
            // An unknown id makes the call a no-op and keeps any objects set earlier.
            if (hookMechanicObj == null || qiuMechanicObj == null)
            {
                return;
            }
            _com.SetObject(hookMechanicObj,qiuMechanicObj);
        }

        public void SetOffset(float offset)
        {
            _com.SetOffset(offset);
        }

        public void SetBlock(string blockID)
        {
            // A null or empty blockID clears the block by passing null, so an empty id is the way
            // to remove a block, not an error.
            if(string.IsNullOrEmpty(blockID))
            {
                _com.SetBlock(null);
                return;
            }
            VlabMechanicEngine.MechanicObject blockMechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(blockID);
            // An unknown id logs an error and keeps the current block instead of clearing it.
            if(blockMechanicObj == null)
            {
                UnityEngine.Debug.LogError("Find Block Failed! Please Check blockID");
                return;
            }
            _com.SetBlock(blockMechanicObj);
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.SimplePendulum>();
            if(_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.SimplePendulum>();
            }
        }

        public float GetCycle()
        {
            return _com.GetCycle();
        }
    }
}
