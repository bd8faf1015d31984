using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 滑轮接口
    /// </summary>
    public interface IPulleyAdpter : IMechanicEngineComponentAdpter
    {
        /// <summary>
        /// 设置上端系绳子的物体
        /// </summary>
        /// <param name="objID"></param>
        void SetUpObject(string objID);

        /// <summary>
        /// 去除上端系绳子的物体
        /// </summary>
        void RemoveUpObject();

        /// <summary>
        /// 设置下端系绳子的物体
        /// </summary>
        /// <param name="objID"></param>
        void SetDownObject(string objID);

        /// <summary>
        /// 去除下端系绳子的物体
        /// </summary>
        void RemoveDownObject();

        /// <summary>
        /// 动滑轮左端系绳的物体id
        /// </summary>
        /// <param name="objID"></param>
        void SetLeftObject(string objID, string pulleyLeftLinkObjPath, string linkObjPath);

        /// <summary>
        /// 去除左端系着的物体
        /// </summary>
        void RemoveLeftObject();

        /// <summary>
        /// 动滑轮右端系绳的物体id
        /// </summary>
        /// <param name="objID"></param>
        void SetRightObject(string objID, string pulleyRightLinkObjPath, string linkObjPath);

        /// <summary>
        /// 去除右端系着的物体
        /// </summary>
        void RemoveRightObject();

        /// <summary>
        /// 绳子平衡力
        /// </summary>
        Vector3 balanceForce { get; }
        /// <summary>
        /// 滑轮类型
        /// </summary>
        int pulleyType { get; }
    }
}
