using System;
using System.Text;
using Autofac;
using NLua;
using VallaTor;

namespace LuaHost
{
    /// <summary>
    /// Does the agent host's part for a Lua scene script: the script gets the CLR package (so it
    /// can import('Stubs', 'UnityEngine')), the agent manager as manager, and Step(seconds), which
    /// ticks the engine's fixed update.
    /// </summary>
    public static class Host
    {
        public const float FixedDeltaTime = 0.02f;

        /// <summary>
        /// A Lua state set up for a scene script.
        /// </summary>
        public static Lua CreateState()
        {
            // The components' assembly is loaded, so that agents find them by name.
            System.Reflection.Assembly.Load("Mechanics");
            var lua = new Lua();
            lua.State.Encoding = Encoding.UTF8;
            lua.LoadCLRPackage();
            lua["manager"] = AgentSystem.AgentSystem.singleton.manager;
            lua.RegisterFunction("Step", typeof(Host).GetMethod(nameof(Step)));
            return lua;
        }

        /// <summary>
        /// Calls the engine's fixed update, FixedDeltaTime at a time, for this many seconds.
        /// </summary>
        public static void Step(double seconds)
        {
            var engineAction = DependencyInjection.Container.Resolve<IMechanicEngineAction>();
            int count = (int)Math.Round(seconds / FixedDeltaTime);
            for (int i = 0; i < count; i++)
            {
                engineAction.OnFixedUpdate(FixedDeltaTime);
            }
        }

        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: LuaHost SCRIPT.lua");
                return 2;
            }
            using (Lua lua = CreateState())
            {
                lua.DoFile(args[0]);
            }
            return 0;
        }
    }
}
