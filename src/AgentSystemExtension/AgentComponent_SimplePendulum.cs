/*
 * Exposes a simple pendulum to scripts through an action resolved from the dependency container in
 * the constructor and shared with the base class. The SetObject overloads and SetOffset check
 * their arguments and skip the call when the action is null. They also catch any exception and log
 * only its message, so the script sees a normal return. SetBlock and GetZhouQi are thinner: the
 * first forwards only if the action exists, and the second forwards unconditionally and returns
 * the action's cycle value.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using VallaTor;
using NLua;
using Autofac;

namespace AgentSystemExtension
{
    internal class AgentComponent_SimplePendulum : AgentComponent_MechanicComponent
    {
        ISimplePendulumAction action;
        public AgentComponent_SimplePendulum()
        {
            action = DependencyInjection.Container.Resolve<ISimplePendulumAction>();
            _comAction = action;
        }

        /// <summary>
        /// 碰撞体1 碰撞体2
        /// </summary>
        /// <param name="objID1"></param>
        /// <param name="objID2"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetObject(string objID1, string objID2)
        {
            try
            {
                if (!CheckType(objID1, 1)
                    || !CheckType(objID2, 2))
                {
                    return;
                }
                if (action != null)
                {
                    action.SetObject(objID1, objID2);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// Sets the hook and ball as the two-argument overload does, then the block keDuChiID.
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetObject(string objID1, string objID2, string keDuChiID)
        {
            try
            {
                if (!CheckType(objID1, 1)
                    || !CheckType(objID2, 2)
                    || !CheckType(keDuChiID, 3))
                {
                    return;
                }
                if (action != null)
                {
                    // Order matters: the hook and ball are set before the block. If SetObject
                    // throws, SetBlock is skipped and only the error message is logged.
                    action.SetObject(objID1, objID2);
                    action.SetBlock(keDuChiID);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        /// <summary>
        /// 设置刻度尺物体
        /// </summary>
        /// <param name="blockID"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetBlock(string blockID)
        {
            // Unlike the other setters here, there is no argument check and no try/catch, so a
            // null blockID goes to the action as is.
            action?.SetBlock(blockID);
        }

        /// <summary>
        /// 设置偏移
        /// </summary>
        /// <param name="offset"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetOffset(float offset)
        {
            try
            {
                if (!CheckType(offset,1))
                {
                    return;
                }
                if (action != null)
                {
                    action.SetOffset(offset);
                }
            }catch (System.Exception e)
            {
                Debug.LogError("Error: " + e.Message);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public float GetZhouQi()
        {
            // There is no null check or try/catch, so a null action, or an exception from
            // GetCycle, reaches the script caller.
            return action.GetCycle();
        }
    }
}
