using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 动力学引擎组件接口
    /// </summary>
    public interface IMechanicEngineComAction
    {
        /// <summary>
        /// 绑定需要计算组件的实体ID
        /// </summary>
        /// <param name="objId"></param>
        void Bind(string objId);
        
        /// <summary>
        /// 解绑需要计算组件的实体ID
        /// </summary>
        /// <param name="objId"></param>
        void UnBind(string objId);
    }
}
