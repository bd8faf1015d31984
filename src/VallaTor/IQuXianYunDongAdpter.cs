using System;
using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 曲线运动接口
    /// </summary>
    public interface IQuXianYunDongAdpter : IMechanicEngineComponentAdpter
    {
        /// <summary>
        /// 外力
        /// </summary>
        Vector3 FinalForce { set; }

        /// <summary>
        /// 旋转半径
        /// </summary>
        /// <param name="radius"></param>
        void Init(Vector3 force,float radius);

        /// <summary>
        /// 设置监控
        /// </summary>
        /// <param name="isMonitor"></param>
        void SetMonitorState(bool isMonitor);

        /// <summary>
        /// 是否会旋转事件
        /// </summary>
        /// <param name="rotateState"></param>
        void isRotateEvent(Action<bool> rotateState);
    }
}
