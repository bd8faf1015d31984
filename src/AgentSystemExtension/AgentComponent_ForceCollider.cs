/*
 * Replicated collision setting: the constructor resolves an IForceColliderAction and shares it
 * with the base, and the write-only BounceMaterial forwards its integer to the action.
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
	public class AgentComponent_ForceCollider : AgentComponent_MechanicComponent
    {
        IForceColliderAction action;

        public AgentComponent_ForceCollider()
        {
            action = DependencyInjection.Container.Resolve<IForceColliderAction>();
            _comAction = action;
        }

		[AgentAttriInProperty(isreplicate = true)]
        public int BounceMaterial
        {
            set
            {
                // The integer is not range-checked here.
                action.BounceMaterial = value;
            }
        }

       
    }
}
