// Stand-in for the agent host that runs Lua scene scripts (it can't be had here): its attributes,
// its agents and manager, and the base of the AgentComponent_* classes, with only what src/ calls
// and what a host does with them (adding a component by name, replicated properties by name).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace AgentAttributeInCSharp
{
    public enum LUAACCESSTYPE
    {
        PERMITLUA,
        canread
    }

    public enum FUNCNETPRO
    {
        NORMAL,
        NOREPLICATE
    }

    /// <summary>
    /// Marks a component method that Lua scripts call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AgentAttriInFunction : Attribute
    {
        public LUAACCESSTYPE LuaAccess { get; set; }
        public FUNCNETPRO FuncNetPro { get; set; }
    }

    /// <summary>
    /// Marks a component property that the host reads or writes by name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AgentAttriInProperty : Attribute
    {
        public bool isreplicate { get; set; }
    }
}

namespace AgentSystem
{
    using AgentAttributeInCSharp;

    public class AgentSystem
    {
        public static AgentSystem singleton { get; } = new AgentSystem();

        public AgentManager manager { get; } = new AgentManager();
    }

    /// <summary>
    /// The agents of the scene, by id.
    /// </summary>
    public class AgentManager
    {
        internal readonly Dictionary<ulong, Agent> agents = new Dictionary<ulong, Agent>();

        /// <summary>
        /// Makes an agent for a scene object; an agent made before with the same id is replaced.
        /// </summary>
        public Agent CreateAgent(ulong id, GameObject gameObject, object insTable)
        {
            var agent = new Agent(id, gameObject, insTable);
            agents[id] = agent;
            return agent;
        }
    }

    public class Agent
    {
        internal Agent(ulong id, GameObject agentObj, object insTable)
        {
            this.id = id;
            this.agentObj = agentObj;
            this.insTable = insTable;
        }

        public ulong id { get; }

        public GameObject agentObj { get; }

        /// <summary>
        /// The agent's Lua instance table.
        /// </summary>
        public object insTable { get; }

        /// <summary>
        /// Adds the component AgentSystemExtension.AgentComponent_{name}, from any loaded assembly.
        /// </summary>
        public AgentComponentBase AddComponent(string name)
        {
            string fullName = "AgentSystemExtension.AgentComponent_" + name;
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(fullName))
                .FirstOrDefault(t => t != null);
            if (type == null)
            {
                throw new ArgumentException("No component named " + name);
            }
            AgentComponentBase component;
            try
            {
                component = (AgentComponentBase)Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            component.Owner = this;
            return component;
        }
    }

    /// <summary>
    /// Base of the components that scripts add to agents.
    /// </summary>
    public class AgentComponentBase
    {
        public Agent Owner { get; internal set; }

        /// <summary>
        /// Reads a property marked AgentAttriInProperty, public or private, as replication does.
        /// </summary>
        public object Get(string name)
        {
            return FindProperty(name).GetValue(this);
        }

        /// <summary>
        /// Writes a property marked AgentAttriInProperty, public or private; numbers are converted
        /// to the property's type.
        /// </summary>
        public void Set(string name, object value)
        {
            PropertyInfo property = FindProperty(name);
            if (value is IConvertible && property.PropertyType.IsPrimitive)
            {
                value = Convert.ChangeType(value, property.PropertyType);
            }
            property.SetValue(this, value);
        }

        private PropertyInfo FindProperty(string name)
        {
            PropertyInfo property = GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (property == null || property.GetCustomAttribute<AgentAttriInProperty>() == null)
            {
                throw new ArgumentException("No replicated property named " + name);
            }
            return property;
        }
    }
}

namespace ASETool
{
    using AgentSystem;

    public static class AgentManagerExtension
    {
        /// <summary>
        /// The agent with this id, or null when unknown.
        /// </summary>
        public static Agent GetAgentById(this AgentManager manager, ulong id)
        {
            manager.agents.TryGetValue(id, out Agent agent);
            return agent;
        }
    }
}
