namespace VallaTor
{
    /// <summary>
    /// 碰撞摆接口
    /// </summary>
    public interface IPengzhuangPendulumAction : IMechanicEngineComAction
    {
        /// <summary>
        /// 设置碰撞摆控件上小球挂钩的objId和小球的objId
        /// </summary>
        /// <param name="hook1"></param>
        /// <param name="xiaoqiu1"></param>
        /// <param name="hook2"></param>
        /// <param name="xiaoqiu2"></param>
        /// <param name="energyLoss"></param>
        void SetObject(string hook1, string xiaoqiu1, string hook2, string xiaoqiu2, float energyLoss);
    }
}
