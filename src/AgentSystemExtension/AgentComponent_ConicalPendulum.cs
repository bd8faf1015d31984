/*
 * Conical pendulum bridge for Lua: an IConicalPendulumAction resolved from the container is shared
 * with the base for Bind and UnBind, SetObject hands it two object IDs, and GetZhouQi returns its
 * float result.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using AgentSystem;
using NLua;
using VlabMechanicEngine;
using Autofac;
using VallaTor;

namespace AgentSystemExtension
{
    class AgentComponent_ConicalPendulum : AgentComponent_MechanicComponent
    {
        IConicalPendulumAction action;

        public AgentComponent_ConicalPendulum()
        {
            action = DependencyInjection.Container.Resolve<IConicalPendulumAction>();
            _comAction = action ;
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetObject(string objID1,string objID2)
        {
            // Both IDs go through unchecked and in the order given.
            action.SetObject(objID1,objID2);
        }

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
		public float GetZhouQi()
		{
            return action.GetZhouQi();
		}

       
    }
}
