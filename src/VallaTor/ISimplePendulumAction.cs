namespace VallaTor
{
    /// <summary>
    /// 单摆接口
    /// </summary>
    public interface ISimplePendulumAction : IMechanicEngineComAction
    {
        /// <summary>
        /// 设置固定块
        /// </summary>
        /// <param name="blockID"></param>
        void SetBlock(string blockID);

        /// <summary>
        /// 设置物体
        /// </summary>
        /// <param name="hookEntityId"></param>
        /// <param name="qiuEntityId"></param>
        void SetObject(string hookEntityId, string qiuEntityId);

        /// <summary>
        /// 获取周期
        /// </summary>
        /// <returns></returns>
        float GetCycle();

        /// <summary>
        /// 调整两个物体的夹角
        /// </summary>
        /// <param name="offset"></param>
        void SetOffset(float offset);
    }
}
