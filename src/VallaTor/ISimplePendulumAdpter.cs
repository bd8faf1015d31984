using System.Diagnostics.Contracts;

namespace VallaTor
{
    /// <summary>
    /// 单摆适配器接口
    /// </summary>
    public interface ISimplePendulumAdpter : IMechanicEngineComponentAdpter
    {
        /// <summary>
        /// 设置单摆的物体Id
        /// </summary>
        /// <param name="hookEntityId">钩子对象Id</param>
        /// <param name="qiuEntityId">小球对象Id</param>
        void SetObject(string hookEntityId, string qiuEntityId);

        /// <summary>
        /// 设置固定块
        /// </summary>
        /// <param name="blockId"></param>
        void SetBlock(string blockId);

        /// <summary>
        /// 调整两个物体的夹角
        /// </summary>
        /// <param name="offset"></param>
        void SetOffset(float offset);

        /// <summary>
        /// Returns the pendulum period, matching GetCycle on ISimplePendulumAction.
        /// </summary>
        float GetCycle();
    }
}
