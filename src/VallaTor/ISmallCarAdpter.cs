using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 小车变速运动接口
    /// </summary>
    public interface ISmallCarAdpter : IMechanicEngineComponentAdpter
    {
        /// <summary>
        /// 初始化物体
        /// </summary>
        /// <param name="radius">车轮半径</param>
        /// <param name="lunziID">车轮ID</param>
        void Init(float radius, string[] lunziID);

        /// <summary>
        /// 设置监控
        /// </summary>
        /// <param name="isStart">是否监控</param>
        void SetMonitorState(bool isStart);
    }
}
