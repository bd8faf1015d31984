/*
 * Wraps a pulley-block action for scripts. The constructor resolves IPulleyBlockAction from the
 * dependency container and registers it with the base class as the shared component action. The
 * replicated properties BalanceForce and LineCount read through to that action on every access.
 * The set, remove and mass methods forward their arguments unchanged, with no validation or
 * exception handling, so errors from the action propagate to the script caller.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using VallaTor;
using NLua;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_PulleyBlock: AgentComponent_MechanicComponent
    {
        [AgentAttriInProperty(isreplicate = true)]
        public Vector3 BalanceForce => _action.balanceForce;

        /// <summary>
        /// Read-only here: this class has no setter, so the value can change only inside the
        /// action.
        /// </summary>
        [AgentAttriInProperty(isreplicate = true)]
        public int LineCount => _action.lineCount;

        private IPulleyBlockAction _action;
        public AgentComponent_PulleyBlock()
        {
            _action = DependencyInjection.Container.Resolve<IPulleyBlockAction>();
            _comAction = _action;
        }

        /// <summary>
        /// 设置挂钩碰撞体
        /// </summary>
        /// <param name="objID"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetHookObject(string objID)
        {
            _action.SetHookObject(objID);
        }

        /// <summary>
        /// 设置钩吊连接物体（根物体名称）
        /// </summary>
        /// <param name="objID"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetLinkObject(string objID)
        {
            _action.SetLinkObject(objID);
        }

        /// <summary>
        /// 设置测量物体
        /// </summary>
        /// <param name="objID1"></param>
        /// <param name="linkObjPath"></param>
        /// <param name="objID2"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetMeasureObject(string objID1, string pulleyBlockLinkObjPath, string objID2, string linkObjPath)
        {
            // The four strings go through in the order first object ID, pulley-block link path,
            // second object ID, link object path.
            _action.SetMeasureObject(objID1, pulleyBlockLinkObjPath, objID2, linkObjPath);
        }

        /// <summary>
        /// 设置滑轮模块属性
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetPulleyType(int movingPulleyCount,int fixedPulleyCount,bool isLineRight)
        {
            // The moving and fixed pulley counts and the line side are passed straight through. No
            // range check is made here, so zero or negative counts reach the action as given.
            _action.SetPulleyType(movingPulleyCount, fixedPulleyCount,isLineRight);
        }

        /// <summary>
        /// 清理节点
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void RemoveHookObject()
        {
            // Each remove method takes no arguments, so which object is cleared is decided by the
            // action's own state.
            _action.RemoveHookObject();
        }
        /// <summary>
        /// 清理节点
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void RemoveLinkObject()
        {
            _action.RemoveLinkObject();
        }

        /// <summary>
        /// 清理节点
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void RemoveMeasureObject()
        {
            _action.RemoveMeasureObject();
        }


        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetMovingPulleyMass(float mass)
        {
            _action.SetMovingPulleyMass(mass);
        }


    }
}
