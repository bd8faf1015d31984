using AgentSystem;
using AgentSystemExtension;
using LuaHost;
using NLua;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Mechanics.Tests
{
    /// <summary>
    /// A body of a scene: its agent, its engine object id and its transform.
    /// </summary>
    public record Body(Agent Agent, string Id, Transform Transform)
    {
        public Vector3 Position => Transform.position;
    }

    /// <summary>
    /// A scene built the way a script builds one: agents on GameObjects, the engine component on
    /// a scene agent, the engine cleared and started, ticked by the host's Step.
    /// </summary>
    public class Scene
    {
        public const float G = 9.81f;

        private static ulong _nextId = 1;

        public Scene()
        {
            Engine = (AgentComponent_MechanicEngine)NewAgent(new GameObject("Scene")).AddComponent("MechanicEngine");
            Engine.Clear();
            Engine.StartSimulation();
        }

        public AgentComponent_MechanicEngine Engine { get; }

        public Agent NewAgent(GameObject go)
        {
            return AgentSystem.AgentSystem.singleton.manager.CreateAgent(_nextId++, go, null);
        }

        /// <summary>
        /// A GameObject at position, made an agent and added to the engine.
        /// </summary>
        public Body Add(string name, Vector3 position, float mass, bool isStatic = false)
        {
            var go = new GameObject(name);
            go.transform.position = position;
            Agent agent = NewAgent(go);
            return new Body(agent, Engine.AddObject(agent.id, mass, isStatic), go.transform);
        }

        /// <summary>
        /// Adds the component T to the body's agent by its name, as a script does, and binds it.
        /// </summary>
        public T Bind<T>(Body body) where T : AgentComponent_MechanicComponent
        {
            var component = (T)body.Agent.AddComponent(typeof(T).Name.Substring("AgentComponent_".Length));
            component.Bind(body.Id);
            return component;
        }

        public static void Step(double seconds)
        {
            Host.Step(seconds);
        }

        /// <summary>
        /// Runs a scene script in the host's Lua state, with the given globals; the state is returned
        /// for reading globals.
        /// </summary>
        public static Lua Run(string script, params (string name, object value)[] globals)
        {
            Lua lua = Host.CreateState();
            foreach (var (name, value) in globals)
            {
                lua[name] = value;
            }
            lua.DoString("import('Stubs', 'UnityEngine')\n" + script);
            return lua;
        }
    }
}
