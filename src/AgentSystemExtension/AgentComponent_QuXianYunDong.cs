/*
 * Lets scripts drive a motion action resolved from the dependency container. Init and
 * SetMonitorState forward directly, and FinalForce is write-only, passing each assigned value to
 * the action. isRotateEvent bridges a Lua callback into a .NET handler that the action can call.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using BrideLin;
using VallaTor;
using NLua;
using Autofac;

namespace AgentSystemExtension
{
    internal class AgentComponent_QuXianYunDong : AgentComponent_MechanicComponent
    {
        IQuXianYunDongAction action;
        public AgentComponent_QuXianYunDong()
        {
            action = DependencyInjection.Container.Resolve<IQuXianYunDongAction>();
            _comAction = action;
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void Init(Vector3 force, float radius)
        {
            action.Init(force, radius);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetMonitorState(bool isMonitor)
        {
            action.SetMonitorState(isMonitor);
        }

        [AgentAttriInProperty(isreplicate = true)]
        public Vector3 FinalForce { set => action.FinalForce = value; }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void isRotateEvent(LuaFunction callback)
        {
            // The wrapper gives the action a plain Action<bool> to call. Because of the
            // null-conditional call, a nil Lua callback makes the handler do nothing instead of
            // throwing.
            System.Action<bool> rotateState = (isRotate) =>
            {
                callback?.Call(isRotate);
            };
            action.isRotateEvent(rotateState);
        }
    }
}
