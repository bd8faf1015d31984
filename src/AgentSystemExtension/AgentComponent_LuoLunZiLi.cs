/*
 * Bridge to an ILuoLunZiLiAction for Lua. Init turns two Lua tables of path strings into arrays
 * and sends them, with two more paths, to the action. DrawLine forwards Volt, Vspeed, current,
 * degree and a scale, while ClearLine and SetGameObjScale pass straight through. Every method
 * returns the action's integer result, except that DrawLine returns 0 without calling the action
 * when Vspeed is zero.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using AgentSystem;
using NLua;
using VlabMechanicEngine;
using Autofac;
using VallaTor;
using ASETool;

namespace AgentSystemExtension
{
    public class AgentComponent_LuoLunZiLi : AgentComponent_MechanicComponent
    {
        ILuoLunZiLiAction action;

        public AgentComponent_LuoLunZiLi()
        {
            action = DependencyInjection.Container.Resolve<ILuoLunZiLiAction>();
            _comAction = action;
        }
        /// <summary>
        /// 初始化背景
        /// </summary>
    	[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
	    public int Init(string BackStartPath, string SphereCenterPath ,LuaTable PianZhuanBanDown_Paths, LuaTable PianZhuanBanUp_Paths)
	    {
            // Both tables are converted before the action is called, so it receives plain string
            // arrays rather than Lua objects.
            string[] path1 = LuaConvert.LuaTable2Array<string>(PianZhuanBanDown_Paths);//偏转板下的转轴
            string[] path2 = LuaConvert.LuaTable2Array<string>(PianZhuanBanUp_Paths);//偏转板上的转轴
            return action.Init(BackStartPath, SphereCenterPath, path1, path2);
        }
        /// <summary>
        /// 画线
        /// </summary>
    	[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public int DrawLine(float Volt,float Vspeed,float current,float degree,float GameObjScale)
        {
            // The zero test is exact, so a tiny nonzero or negative Vspeed still reaches the
            // action.
            if (Vspeed == 0) { return 0; }
            return action.DrawLine(Volt,Vspeed,current,degree, GameObjScale);
        }
        /// <summary>
        /// 画线
        /// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
		public int DrawLine(float Volt, float Vspeed, float current, float degree)
		{
            if (Vspeed == 0) { return 0; }
            // This overload fixes the scale at 1, so DrawLine(v, s, c, d) behaves as DrawLine(v,
            // s, c, d, 1).
            return action.DrawLine(Volt, Vspeed, current, degree,1);
        }
        /// <summary>
        /// 清除空间中的线
        /// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public int ClearLine()
        {
            return action.ClearLine();
        }
        /// <summary>
        /// 放大镜的放大倍数
        /// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public int SetGameObjScale(float GameObjScale)
        {
            return action.SetGameObjScale(GameObjScale);
        }
    }
}
