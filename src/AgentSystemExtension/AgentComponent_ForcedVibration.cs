/*
 * Forced-vibration bridge for Lua: an IForcedVibrationAction is resolved and shared with the base.
 * SetVibrationObject passes two lengths, two IDs and two angles to the action, and two readers
 * return an angle and an amplitude for a given ID. Setup checks each argument in order, stops at
 * the first failure, and logs any exception instead of letting it reach the caller.
 */
using System;
using UnityEngine;
using AgentAttributeInCSharp;
using AgentSystem;
using NLua;
using VlabMechanicEngine;
using Autofac;
using VallaTor;

namespace AgentSystemExtension
{
	class AgentComponent_ForcedVibration : AgentComponent_MechanicComponent
    {
        IForcedVibrationAction action;

        public AgentComponent_ForcedVibration()
        {
            action = DependencyInjection.Container.Resolve<IForcedVibrationAction>();
            _comAction = action;
        }
        /// <summary>
        /// 设置系统物体
        /// </summary>
        /// <param name="drivingObjLength">驱动摆球摆长</param>
        /// <param name="drivingObjID">驱动摆球ID</param>
        /// <param name="forcedVibrationObjLength">受迫振动摆长</param>
        /// <param name="forcedVibrationObjID">受迫振动摆球ID</param>
        /// <param name="drivingSwingAngularForced">自然周期受迫振动角度</param>
        /// <param name="drivingSwingAngularBegin">自然周期开始角度</param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public void SetVibrationObject(float drivingObjLength,string drivingObjID,float forcedVibrationObjLength,string forcedVibrationObjID,float drivingSwingAngularForced,float drivingSwingAngularBegin)
        {
            try
            {
                // The second argument to CheckType is the 1-based position logged on failure;
                // float arguments can never be null, so only the IDs at positions 2 and 4 can end
                // the call here.
                if (!CheckType(drivingObjLength,1)) { return; }
                if (!CheckType(drivingObjID,2)) { return; }
                if (!CheckType(forcedVibrationObjLength,3)) { return; }
                if (!CheckType(forcedVibrationObjID,4)) { return; }
                if (!CheckType(drivingSwingAngularForced,5)) { return; }
                if (!CheckType(drivingSwingAngularBegin,6)) { return; }
                if (action != null)
                {
                    action.SetVibrationObject(drivingObjLength, drivingObjID, forcedVibrationObjLength, forcedVibrationObjID,drivingSwingAngularForced,drivingSwingAngularBegin);
                }
            }
            catch (System.Exception e)
            {
                // Only the message is logged, so the stack trace is lost and the caller sees a
                // normal return.
                Debug.LogError("Error: " + e.Message);
			}
        }
        /// <summary>
        /// 获取角度
        /// </summary>
		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public float GetSwingAngular(string VibrationID)
        {
            // The readers have no try/catch, so an exception from the action reaches the caller.
            return action.GetSwingAngular(VibrationID);
        }

		[AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.PERMITLUA, FuncNetPro = FUNCNETPRO.NORMAL)]
        public float GetSwingAmplitude(string VibrationID)
        {
            return action.GetSwingAmplitude(VibrationID);
        }

		/// <summary>
		/// Calls in this class use this private copy, which matches the base's protected CheckType:
		/// a null value logs its position and returns false.
		/// </summary>
		private bool CheckType<T>(T _v,int _i)
		{
            if (_v != null)
            {
                return true;
            }
            Debug.Log("第" + _i + "个参数不符合规范！");
            return false;
        }
    }
}
