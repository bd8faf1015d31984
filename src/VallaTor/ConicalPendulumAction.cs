/*
 * Binds a conical-pendulum adapter to an object and forwards the object setup and the live period
 * query to it. Bind returns early when the engine adapter is null, leaving adapter unset, so
 * SetObject and GetZhouQi depend on a successful Bind.
 */
using VallaTor;
using Autofac;

namespace VallaTor
{
    [Register(Singleton = false)]
    internal class ConicalPendulumAction : MechanicEngineComAction, IConicalPendulumAction
    {
        private IConicalPendulumAdpter adapter;

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<IConicalPendulumAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        /// <summary>
        /// 设置物体，外部调用请考虑场景加载的时序对组件调用的影响
        /// </summary>
        /// <param name="hookEntityId">挂钩实体ID</param>
        /// <param name="qiuEntityId">小球实体ID</param>
        public void SetObject(string hookEntityId, string qiuEntityId)
        {
            adapter.SetObject(hookEntityId, qiuEntityId);
        }

        /// <summary>
        /// 获取实时周期
        /// </summary>
        /// <returns></returns>
        public float GetZhouQi()
        {
            // The value is read from the adapter on each call rather than stored here.
            return adapter.GetZhouQi();
        }
    }
}
