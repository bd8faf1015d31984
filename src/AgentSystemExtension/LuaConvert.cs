using NLua;

namespace AgentSystemExtension
{
    /// <summary>
    /// Conversions of Lua values for the components.
    /// </summary>
    public static class LuaConvert
    {
        /// <summary>
        /// The values of a Lua sequence table, in its order.
        /// </summary>
        public static T[] LuaTable2Array<T>(LuaTable table)
        {
            var list = new System.Collections.Generic.List<T>();
            for (int i = 1; table[i] != null; i++)
            {
                list.Add((T)System.Convert.ChangeType(table[i], typeof(T)));
            }
            return list.ToArray();
        }
    }
}
