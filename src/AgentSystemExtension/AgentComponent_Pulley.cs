/*
 * Wraps a pulley action for scripts. The constructor resolves IPulleyAction from the dependency
 * container and also hands it to the base class as the shared component action. Two replicated
 * read-only properties read the balance force and pulley type straight from that action. Each set
 * or remove method forwards its arguments unchanged, with no null check or exception handling, so
 * any failure in the action reaches the caller.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using VallaTor;
using NLua;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_Pulley: AgentComponent_MechanicComponent
    {
        /// <summary>
        /// Computed on every read from the action; nothing is cached here.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)]
        public Vector3 BalanceForce => _action.balanceForce;

        [AgentAttriInProperty(isreplicate = true)]
        public int PulleyType => _action.pulleyType;

        /// <summary>
        /// Set once in the constructor and never reassigned, so every method in this class talks to
        /// the same action instance.
        /// </summary>
        private IPulleyAction _action;
        public AgentComponent_Pulley()
        {
            _action = DependencyInjection.Container.Resolve<IPulleyAction>();
            _comAction = _action;
        }

        /// <summary>
        /// 设置下方的碰撞体
        /// </summary>
        /// <param name="objID"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetDownObject(string objID)
        {
            _action.SetDownObject(objID);
        }

        /// <summary>
        /// 设置左侧碰撞体和线
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="linkObjPath"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetLeftObject(string objID, string pulleyLeftLinkObjPath, string linkObjPath)
        {
            // Arguments go to the action in the order they arrive: object ID, then the pulley's
            // left link path, then the linked object's path.
            _action.SetLeftObject(objID, pulleyLeftLinkObjPath,linkObjPath);
        }

        /// <summary>
        /// 设置右侧碰撞体和线
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="linkObjPath"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetRightObject(string objID, string pulleyRightLinkObjPath, string linkObjPath)
        {
            // Mirrors SetLeftObject for the right side, with the same argument order.
            _action.SetRightObject(objID, pulleyRightLinkObjPath, linkObjPath);
        }

        /// <summary>
        /// 设置上方的碰撞体
        /// </summary>
        /// <param name="objID"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetUpObject(string objID)
        {
            _action.SetUpObject(objID);
        }

        /// <summary>
        /// 移除上方的碰撞体
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void RemoveUpObject()
        {
            // The remove methods take no arguments, so what gets removed is decided entirely by
            // the action's own state.
            _action.RemoveUpObject();
        }

        /// <summary>
        /// 移除下方的碰撞体
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void RemoveDownObject()
        {
            _action.RemoveDownObject();
        }

        /// <summary>
        /// 移除左侧的碰撞体
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void RemoveLeftObject()
        {
            _action.RemoveLeftObject();
        }

        /// <summary>
        /// 移除右侧的碰撞体
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void RemoveRightObject()
        {
            _action.RemoveRightObject();
        }


    }
}
