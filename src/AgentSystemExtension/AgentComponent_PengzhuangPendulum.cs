/*
 * Exposes a collision-pendulum setup to scripts. The constructor resolves the pendulum action from
 * the dependency container and stores it as the shared component action. SetObject checks its five
 * arguments, then forwards them to that action in the same order.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using VallaTor;
using NLua;
using Autofac;

namespace AgentSystemExtension
{
    internal class AgentComponent_PengzhuangPendulum : AgentComponent_MechanicComponent
    {
        IPengzhuangPendulumAction action;
        public AgentComponent_PengzhuangPendulum()
        {
            action = DependencyInjection.Container.Resolve<IPengzhuangPendulumAction>();
            _comAction = action;
        }

        /// <summary>
        /// 硬钩1：碰撞体中的物体 扰动的小球：碰撞体中的物体 动能损失比例：float 动能损失比例范围为0-1
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetObject(string hook1,string xiaoqiu1, string hook2, string xiaoqiu2, float energyLoss)
        {
            try
            {
                // Each argument is checked along with its position, which is used in the log
                // message. For the float energyLoss, the generic null test is always false, so
                // only the four strings or a null action can stop the call.
                if (!CheckType(hook1, 1) || !CheckType(xiaoqiu1, 2) || !CheckType(hook2, 3) 
                    || !CheckType(xiaoqiu2, 4) || !CheckType(energyLoss, 5) || action == null)
                {
                    return;
                }
                action.SetObject(hook1, xiaoqiu1, hook2, xiaoqiu2, energyLoss);
            }
            catch (System.Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        private bool CheckType<T>(T _v, int _i)
        {
            if (_v == null)
            {
                Debug.Log("第" + _i + "个参数不符合规范！");
                return false;
            }
            return true;
        }
    }
}
