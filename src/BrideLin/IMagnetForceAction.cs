using VallaTor;
using UnityEngine;

namespace BrideLin
{
    /// <summary>
    /// 磁场接口
    /// </summary>
    public interface IMagnetForceAction : IMechanicEngineComAction
    {
        /// <summary>
        /// 设置磁体模型的参数
        /// </summary>
        /// <param name="sPoint">磁棒中心到S磁极的位移矢量</param>
        /// <param name="nPoint">N极到S极的位移矢量</param>
        /// <param name="mps">磁化强度</param>
        void SetBarMagnetComponent(Vector3 sPoint, Vector3 nPoint, float mps);
        /// <summary>
        /// 获取在给定磁感应强度的情况下，磁场对于磁体点的作用力
        /// </summary>
        /// <param name="point"></param>
        /// <param name="MagneticField">磁感应强度</param>
        /// <returns></returns>
        Vector3 GetMagnetForce(Vector3 point, Vector3 MagneticField);
        /// <summary>
        /// 获取最大垂直吸力
        /// </summary>
        /// <returns></returns>
        float GetMaxAbsorbDistance();

        /// <summary>
        /// Companion to GetMaxAbsorbDistance. It returns a mass limit.
        /// </summary>
        float GetMaxAbsorbMass();
    }
}
