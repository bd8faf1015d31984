/*
 * Pulley setup for Lua: the resolved IFixedPulleyAction is shared with the base for Bind and
 * UnBind. Each side gets an object ID and a link direction through its own method, forwarded only
 * when the action is not null.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using Autofac;
using VallaTor;
using UnityEngine;

namespace AgentSystemExtension
{
	public class AgentComponent_FixedPulley : AgentComponent_MechanicComponent
    {
        private IFixedPulleyAction _action;

        public AgentComponent_FixedPulley()
        {
            _action = DependencyInjection.Container.Resolve<IFixedPulleyAction>();
            _comAction = _action;
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetLeftForceObject(string objID , Vector3 linkDirection)
        {
            // A null action drops the call silently, with no log or return value to tell the Lua
            // caller.
            if ( null != _action ) 
            {
                _action.SetLeftForceObject(objID, linkDirection);
            }
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetRightForceObject( string objID , Vector3 linkDirection)
        {
            if (null != _action)
            {
                _action.SetRightForceObject(objID, linkDirection);
            }
        }
    }
}
