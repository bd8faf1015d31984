/*
 * Exposes the small-car component to scripts. The constructor resolves ISmallCarAction from the
 * dependency container. Init converts a Lua table of wheel IDs into a string array before
 * forwarding it, and SetMonitorState passes its flag straight through.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using BrideLin;
using VallaTor;
using NLua;
using Autofac;

namespace AgentSystemExtension
{
    internal class AgentComponent_SmallCar : AgentComponent_MechanicComponent
    {
        ISmallCarAction action;
        public AgentComponent_SmallCar()
        {
            action = DependencyInjection.Container.Resolve<ISmallCarAction>();
            _comAction = action;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="radius">搁面半径</param>
        /// <param name="lunziID">轮子数组ID</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void Init(float radius, LuaTable lunziID)
        {
            // The Lua table is turned into a string array with LuaConvert, so the action receives
            // plain .NET strings rather than a LuaTable.
            string[] lunzi = LuaConvert.LuaTable2Array<string>(lunziID);
            action.Init(radius, lunzi);
        }

        /// <summary>
        /// 开启测量
        /// </summary>
        /// <param name="isStart"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetMonitorState(bool isStart)
        {
            action.SetMonitorState(isStart);
        }
    }
}
