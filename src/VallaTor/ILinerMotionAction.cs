/*
 * Action that exposes only read-only acceleration and lineVelocity vectors; nothing can be set
 * through it.
 */
using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 直线运动
    /// </summary>
    public interface ILinerMotionAction : IMechanicEngineComAction
    {
        Vector3 acceleration { get; }
        Vector3 lineVelocity { get; }
    }
}
