/*
 * Bridge to an IHaiMianAction resolved from the container and shared with the base for Bind and
 * UnBind. Init sets the volume and modulus, OnSuperOrDownPosition reports one object's contact
 * area and mass, and GetSinkHeight reads the resulting deformation back. No call here checks that
 * Init ran first.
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
    class AgentComponent_HaiMian : AgentComponent_MechanicComponent
    {
        IHaiMianAction action;

        public AgentComponent_HaiMian()
        {
            action = DependencyInjection.Container.Resolve<IHaiMianAction>();
            _comAction = action;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="volume">总体积（m3）</param>
        /// <param name="tanXingMoLiang">弹性模量（N/m2）</param>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void Init(float volume, float tanXingMoLiang)
        {
            // Neither value is validated, so zero or negative inputs reach the action unchanged.
            action.Init(volume, tanXingMoLiang);
        }
        /// <summary>
        /// 当物体超出海绵平面时受到的合力反馈
        /// </summary>
        /// <param name="objID">物体ID</param>
        /// <param name="contactArea">接触部分的横截面积（底面积）</param>
        /// <param name="mass">物体的质量</param>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void OnSuperOrDownPosition(string objID, float contactArea, float mass)
        {
            // The object ID is not checked against bound objects before forwarding.
            action.OnSuperOrDownPosition(objID, contactArea, mass);
        }
        /// <summary>
        /// 返回海绵的形变量
        /// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public float GetSinkHeight()
        {
            return action.GetSinkHeight();
        }
    }
}
