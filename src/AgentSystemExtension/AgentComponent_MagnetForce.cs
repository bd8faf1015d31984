/*
 * Bar magnet bridge to an IMagnetForceAction resolved from the container. SetBarMagnetComponent
 * gives the action the points sPoint and nPoint and an mps value. The other calls read a force at
 * a point for a given field vector, plus two absorb limits: distance and mass. Every call forwards
 * with no checks.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using AgentSystem;
using NLua;
using VlabMechanicEngine;
using Autofac;

using BrideLin;

namespace AgentSystemExtension
{
    class AgentComponent_MagnetForce : AgentComponent_MechanicComponent
    {
        IMagnetForceAction action;

        public AgentComponent_MagnetForce()
        {
            action = DependencyInjection.Container.Resolve<IMagnetForceAction>();
            _comAction = action;
        }

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetBarMagnetComponent(Vector3 sPoint, Vector3 nPoint, float mps)
        {
            action.SetBarMagnetComponent(sPoint, nPoint, mps);
        }

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public Vector3 GetMagnetForce(Vector3 point, Vector3 MagneticField)
        {
            // MagneticField is supplied by the caller; this component computes nothing itself.
            return action.GetMagnetForce(point, MagneticField);
        }

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public float GetMaxAbsorbDistance()
        {
            return action.GetMaxAbsorbDistance();
        }

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public float GetMaxAbsorbMass()
        {
            return action.GetMaxAbsorbMass();
        }

    }
}
