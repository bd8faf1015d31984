/*
 * Exposes a two-object initialisation to scripts. The constructor resolves IQiDianDaoGuiAction
 * from the dependency container and stores it both locally and as the base class's shared
 * component action.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using BrideLin;
using VallaTor;
using NLua;
using Autofac;

namespace AgentSystemExtension
{
    internal class AgentComponent_QiDianDaoGui : AgentComponent_MechanicComponent
    {
        IQiDianDaoGuiAction action;
        public AgentComponent_QiDianDaoGui()
        {
            action = DependencyInjection.Container.Resolve<IQiDianDaoGuiAction>();
            _comAction = action;
        }

        /// <summary>
        /// 初始化物体信息
        /// </summary>
        /// <param name="leftMaterial">左侧物体材质编号</param>
        /// <param name="leftObjID">左侧物体ID</param>
        /// <param name="rightMaterial">右侧物体材质编号</param>
        /// <param name="rightObjID">右侧物体ID</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID)
        {
            // Material numbers and object IDs are forwarded in their given order without checks. A
            // null action, or an error inside the action, reaches the script caller.
            action.InitLeftAndRightObjet(leftMaterial, leftObjID, rightMaterial, rightObjID);
        }

    }
}
