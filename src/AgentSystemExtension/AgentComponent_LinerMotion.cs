/*
 * Read-only replicated motion values: acceleration and line velocity are fetched from an
 * ILinerMotionAction on every get, and the same action is handed to the base so Bind and UnBind
 * reach it.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using AgentSystem;
using Autofac;
using NLua;
using VallaTor;

namespace AgentSystemExtension
{
    public class AgentComponent_LinerMotion : AgentComponent_MechanicComponent
    {
        private ILinerMotionAction _action;

        public AgentComponent_LinerMotion()
        {
            _action = DependencyInjection.Container.Resolve<ILinerMotionAction>();
            _comAction = _action;
        }

        [AgentAttriInProperty(isreplicate = true)]
        public Vector3 Acceleration
        {
            get
            {
                // No value is stored on this component; each read is live.
                return _action.acceleration;
            }
        }

        [AgentAttriInProperty(isreplicate = true)]
        public Vector3 LineVelocity
        {
            get
            {
                return _action.lineVelocity;
            }
        }
    }
}
