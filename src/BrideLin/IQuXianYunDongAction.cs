using VallaTor;
using System;
using UnityEngine;

namespace BrideLin
{
    /// <summary>
    /// 曲线运动接口
    /// </summary>
    public interface IQuXianYunDongAction : IMechanicEngineComAction
    {
        /// <summary>
        /// 外力
        /// </summary>
        Vector3 FinalForce { set; }

        /// <summary>
        /// 半径
        /// </summary>
        /// <param name="force"></param>
        /// <param name="radius"></param>
        void Init(Vector3 force, float radius);

        /// <summary>
        /// Turns monitoring of the moving object on or off.
        /// </summary>
        void SetMonitorState(bool Start);

        /// <summary>
        /// Registers a callback that receives a bool for the rotation state.
        /// </summary>
        void isRotateEvent(Action<bool> rotateState);
    }
}
