/*
 * Shared base for the mechanic components: each subclass stores its resolved action in _comAction,
 * the Lua-callable Bind and UnBind attach or detach an object ID through it, and CheckType is a
 * null test that logs the failing argument's position.
 */
using AgentAttributeInCSharp;
using AgentSystem;
using Autofac;
using VallaTor;
using VlabMechanicEngine;

namespace AgentSystemExtension
{
    public class AgentComponent_MechanicComponent : AgentComponentBase
    {
        protected IMechanicEngineComAction _comAction;

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void Bind(string objId)
        {
            // If a subclass leaves _comAction null, Bind and UnBind return without doing anything.
            if (null == _comAction) { return; }

            _comAction.Bind(objId);
        }

        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void UnBind(string objId)
        {
            if (null == _comAction) { return; }

            _comAction.UnBind(objId);
        }

        protected bool CheckType<T>(T _v, int _i)
        {
            if (_v != null)
            {
                return true;
            }
            UnityEngine.Debug.Log("第" + _i + "个参数不符合规范！");
            return false;
        }
    }
}
