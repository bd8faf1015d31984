/*
 * Replicated friction setting: an IForceFrictionAction is resolved and shared with the base for
 * Bind and UnBind, and the write-only MaterialType passes each integer assigned to it straight to
 * the action.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using AgentSystem;
using NLua;
using VlabMechanicEngine;
using Autofac;
using VallaTor;

using BrideLin;

namespace AgentSystemExtension
{
	class AgentComponent_ForceFriction : AgentComponent_MechanicComponent
    {
		IForceFrictionAction action;

		public AgentComponent_ForceFriction()
		{
			action = DependencyInjection.Container.Resolve<IForceFrictionAction>();
			_comAction = action;
		}

		[AgentAttriInProperty(isreplicate = true)]
		public int MaterialType
		{
			set
			{
				action.MaterialType = value;
			}
		}
    }
}
