using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 定滑轮适配器接口
    /// </summary>
    public interface IFixedPulleyAdpter : IMechanicEngineComponentAdpter
    {
        /// <summary>
        /// 设置左侧受力物体及其绳子方向
        /// </summary>
        void SetLeftForceObject(string objID, Vector3 linkDirection);

        /// <summary>
        /// 设置右侧受力物体及其绳子方向
        /// </summary>
        void SetRightForceObject(string objID, Vector3 linkDirection);
    }
}
