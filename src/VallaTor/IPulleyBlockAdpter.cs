using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 滑轮组接口
    /// </summary>
    public interface IPulleyBlockAdpter : IMechanicEngineComponentAdpter
    {
        /// <summary>
        /// 设置滑轮组类型
        /// </summary>
        /// <param name="movingPulleyCount"></param>
        /// <param name="fixedPulleyCount"></param>
        /// <param name="isLineRight"></param>
        void SetPulleyType(int movingPulleyCount, int fixedPulleyCount, bool isLineRight);

        /// <summary>
        /// 设置动滑轮的质量
        /// </summary>
        /// <param name="mass"></param>
        void SetMovingPulleyMass(float mass);

        /// <summary>
        /// 设置滑轮组钩码id
        /// </summary>
        /// <param name="objID"></param>
        void SetHookObject(string objID);

        /// <summary>
        /// Undoes SetHookObject. It leaves the link and measure bindings untouched.
        /// </summary>
        void RemoveHookObject();

        /// <summary>
        /// 设置滑轮组绳子id(绳子小于2根时)
        /// </summary>
        /// <param name="objID"></param>
        void SetLinkObject(string objID);

        /// <summary>
        /// Undoes SetLinkObject. Per the comment above, that binding is only used when the block
        /// has fewer than two lines.
        /// </summary>
        void RemoveLinkObject();

        /// <summary>
        /// 设置测力计id
        /// </summary>
        /// <param name="objID1">测力计objID</param>
        /// <param name="ObjID2">绳子objID</param>
        void SetMeasureObject(string objID1, string pulleyBlockLinkObjPath, string ObjID2, string linkObjPath);

        /// <summary>
        /// Undoes SetMeasureObject. It takes no ID because only one measure binding is held at a
        /// time.
        /// </summary>
        void RemoveMeasureObject();

        /// <summary>
        /// 钩码所受绳子的合力
        /// </summary>
        Vector3 balanceForce { get; }

        /// <summary>
        /// 绳子的根数
        /// </summary>
        int lineCount { get; }
    }
}
