/*
 * Lever bridge to an ILeverageAction resolved from the container and shared with the base. Lua
 * places or removes objects by ID and distance, reads the replicated offset angle, and registers
 * Lua functions that the action calls with each new angle.
 */
using System;
using UnityEngine;
using AgentAttributeInCSharp;
using AgentSystem;
using Autofac;
using NLua;
using VallaTor;

namespace AgentSystemExtension
{
    public class AgentComponent_Leverage : AgentComponent_MechanicComponent
    {
        private ILeverageAction _action;

        public AgentComponent_Leverage()
        {
             _action = DependencyInjection.Container.Resolve<ILeverageAction>();

           _comAction = _action;


        }

        [AgentAttriInProperty(isreplicate = true)]
        public float offsetAngular
        {
            get
            {
                return _action.offsetAngular;
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void AddMechanicObject( string objID , float distance )
        {
            _action.AddMechanicObject(objID, distance);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void AddOffsetAngularChangedCallback(LuaFunction callback)
        {
            // Each registration builds a new delegate and nothing here removes one, so adding the
            // same Lua function twice registers two separate callbacks.
            Action<float> action = (offsetAngular) =>
            {
                // The Lua function receives the owner's instance table first, then the angle; a
                // null callback makes the notification do nothing.
                callback?.Call(Owner.insTable, offsetAngular);
            };
            _action.AddOffsetAngularChangedCallback(action);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void RemoveMechanicObject( string objID )
        {
            _action.RemoveMechanicObject(objID);
        }
    }

}
