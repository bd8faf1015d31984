using System;
using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// Spring scale contract on the engine side. Its members match ISpringDynamometerAdpter, so any
    /// change must be made in both.
    /// </summary>
    public interface ISpringDynamometerAction : IMechanicEngineComAction
    {
        /// <summary>
        /// 弹簧弹性系数;
        /// </summary>
        float elasticityCoefficien { set; }
        /// <summary>
        /// 弹簧力;
        /// </summary>
        float springForce { get;  }
        /// <summary>
        /// 弹簧速度;
        /// </summary>
        Vector3 velocity { set; }
        /// <summary>
        /// 绑定弹簧测力计滑动环ID;
        /// </summary>
        /// <param name="objID"></param>
        void SetRingLinkObject(string objID);
        /// <summary>
        /// 绑定弹簧测力计挂钩ID;
        /// </summary>
        /// <param name="objID1"></param>
        /// <param name="springHookObjPath"></param>
        /// <param name="objID2"></param>
        /// <param name="linkObjPath"></param>
        void SetHookLinkObject(string objID1, string springHookObjPath, string objID2, string linkObjPath);
        /// <summary>
        /// 设置移动
        /// </summary>
        /// <param name="distance"></param>
        bool SetMoveDistance(Vector3 distance);
        /// <summary>
        /// 设置弹簧形变量
        /// </summary>
        /// <param name="deformation"></param>
        void SetDeformation(float deformation,bool isMoving);
        /// <summary>
        /// 添加弹簧形变回调;
        /// </summary>
        /// <param name="callback"></param>
        void AddDeformationChangedCallback(Action<float> callback);
        /// <summary>
        /// 添加弹簧技术停下来回调;
        /// </summary>
        /// <param name="callback"></param>
        void AddHookObjectPositionChangedCallback(Action<Vector3> callback);
    }
}
