/*
 * Bridge to an IHuaKuaiAction resolved from the container and shared with the base. From Lua,
 * callers set up two objects with material codes, apply forces, set a friction coefficient, switch
 * monitoring on or off and read velocity back. Each method forwards directly to the action with no
 * null check or validation.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using AgentSystem;
using NLua;
using Autofac;
using VlabMechanicEngine;
using BrideLin;

namespace AgentSystemExtension
{
    class AgentComponent_HuaKuai : AgentComponent_MechanicComponent
    {
        IHuaKuaiAction action;

        public AgentComponent_HuaKuai()
        {
            action = DependencyInjection.Container.Resolve<IHuaKuaiAction>();
            _comAction = action;
        }
        // <summary>
        /// 初始化物体  滑块物体和地面的摩擦
        /// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID)
        {
            // Each side pairs an integer material code with an object ID; the left pair comes
            // first, then the right.
            action.InitLeftAndRightObjet(leftMaterial, leftObjID, rightMaterial, rightObjID);
        }
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void AddForce(Vector3 force)
        {
            // Each call forwards one force vector; this component keeps no total of applied
            // forces.
            action.AddForce(force);
        }
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public Vector3 GetVelocityMoveState()
        {
            return action.GetVelocityMoveState();
        }
        /// <summary>
        /// This getter lacks the AgentAttriInFunction attribute the other methods carry, so it does
        /// not declare the Lua permission they do.
        /// </summary>
        public Vector3 GetAccelerationMoveState()
        {
            return action.GetAccelerationMoveState();
        }

        /// <summary>
        /// 设置摩擦系数
        /// </summary>
        /// <param name="frictionXiShu">摩擦系数</param>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetFriction(float frictionXiShu)
        {
            action.SetFriction(frictionXiShu);
        }

        /// <summary>
        /// 记录数据的开关
        /// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetMonitorState(bool Start)
        {
            action.SetMonitorState(Start);
        }
    }
}
