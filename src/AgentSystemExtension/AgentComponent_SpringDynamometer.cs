/*
 * Bridges a spring dynamometer action to scripts. The constructor resolves
 * ISpringDynamometerAction from the dependency container and hands it to the base class as the
 * shared component action. Three private replicated properties forward values: two are write-only
 * setters into the action, and one reads the spring force back. The public methods forward object
 * links, movement and deformation. The two Add...Callback methods wrap Lua functions in .NET
 * delegates that the action can invoke.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using VallaTor;
using NLua;
using Autofac;

namespace AgentSystemExtension
{
    public class AgentComponent_SpringDynamometer : AgentComponent_MechanicComponent
    {
        [AgentAttriInProperty(isreplicate = true)]
        private float elasticityCoefficien { set => _action.elasticityCoefficien = value; }

        [AgentAttriInProperty(isreplicate = true)]
        private float springForce => _action.springForce;

        [AgentAttriInProperty(isreplicate = true)]
        private Vector3 velocity { set => _action.velocity = value; }

        private ISpringDynamometerAction _action;
        public AgentComponent_SpringDynamometer()
        {
            _action = DependencyInjection.Container.Resolve<ISpringDynamometerAction>();
            _comAction = _action;
        }

        /// <summary>
        /// 设置拉环连接物体
        /// </summary>
        /// <param name="objID"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetRingLinkObject(string objID)
        {
            _action.SetRingLinkObject(objID);
        }

        /// <summary>
        /// 设置挂钩链接的物体
        /// </summary>
        /// <param name="objID1"></param>
        /// <param name="linkObjPath"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetHookLinkObject(string objID1, string springHookObjPath, string objID2, string linkObjPath)
        {
            _action.SetHookLinkObject(objID1, springHookObjPath, objID2, linkObjPath);
        }

        /// <summary>
        /// 设置移动距离
        /// </summary>
        /// <param name="distance"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public bool SetMoveDistance(Vector3 distance)
        {
           // The bool comes straight from the action; this method adds no meaning of its own to
           // true or false.
           return  _action.SetMoveDistance(distance);
        }

        /// <summary>
        /// 设置弹簧形变
        /// </summary>
        /// <param name="deformation"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetDeformation(float deformation, bool isMoving)
        {
            _action.SetDeformation(deformation,isMoving);
        }


        /// <summary>
        /// 添加形变回调
        /// </summary>
        /// <param name="callback"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void AddDeformationChangedCallback(LuaFunction callback)
        {
            // Each call builds a new wrapper. A nil Lua callback turns the wrapper into a no-op
            // rather than an exception when the action invokes it.
            System.Action<float> a = (deformation) =>
            {
                callback?.Call(deformation);
            };
            _action.AddDeformationChangedCallback(a);
        }


        /// <summary>
        /// 添加挂钩位置回调
        /// </summary>
        /// <param name="callback"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void AddHookObjectPositionChangedCallback(LuaFunction callback)
        {
            // Uses the same wrapping as the deformation callback, passing the Vector3 position
            // through.
            System.Action<Vector3> a = (position) =>
            {
                callback?.Call(position);
            };
            _action.AddHookObjectPositionChangedCallback(a);
        }
    }
}
