/*
 * Replicated buoyancy settings: the constructor resolves an IBuoyantForceAction, and the
 * write-only Density and LiquidVolume properties push each assigned value straight into it.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using Autofac;
using VallaTor;
using UnityEngine;

namespace AgentSystemExtension
{
    public class AgentComponent_BuoyantForce : AgentComponent_MechanicComponent
    {
        private IBuoyantForceAction action;
        public AgentComponent_BuoyantForce()
        {
            action = DependencyInjection.Container.Resolve<IBuoyantForceAction>();
            // Storing the same instance in the base's _comAction is what lets the inherited Bind
            // and UnBind reach this action.
            _comAction = action;
        }

        [AgentAttriInProperty(isreplicate = true)]
        public float Density
        {
            set
            {
                action.density = value;
            }
        }
        [AgentAttriInProperty(isreplicate = true)]
        public float LiquidVolume
        {
            set
            {
                action.liquidVolume = value;
            }
        }
    }
}
