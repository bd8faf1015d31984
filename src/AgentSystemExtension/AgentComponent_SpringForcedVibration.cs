/*
 * Exposes forced spring vibration to scripts through an action resolved from the dependency
 * container. The two replicated frequency properties are write-only and push each value into the
 * action. UpdateDrivingFrequency asks the action to refresh, and SetVibrationObject gathers its
 * arguments for the action in a single call.
 */
using UnityEngine;
using AgentAttributeInCSharp;
using VallaTor;
using NLua;
using Autofac;

namespace AgentSystemExtension
{
    internal class AgentComponent_SpringForcedVibration : AgentComponent_MechanicComponent
    {
        ISpringForcedVibrationAction action;
        public AgentComponent_SpringForcedVibration()
        {
            action = DependencyInjection.Container.Resolve<ISpringForcedVibrationAction>();
            _comAction = action;
        }

        [AgentAttriInProperty(isreplicate = true)]
        public float DrivingVibrationFrequency
        {
            set => action.DrivingVibrationFrequency = value;
        }

        [AgentAttriInProperty(isreplicate = true)]
        public float NaturalFrequency
        {
            set => action.NaturalFrequency = value;
        }

        /// <summary>
        /// 更新驱动频率
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void UpdateDrivingFrequency()
        {
            action.UpdateDrivingFrequency();
        }

        /// <summary>
        /// 设置弹簧受力形变物体
        /// </summary>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.canread, FuncNetPro = FUNCNETPRO.NOREPLICATE)]
        public void SetVibrationObject(float drivingVibrationFrequency, string tranRootPath, string springsRootPath1,
            string springsRootPath2, float naturalFrequency, float drvingAmplitude, int index)
        {
            // The two spring root paths are packed into an array in order, first then second,
            // because the action takes them as one string array. The other arguments, including
            // index, pass through unchanged.
            string[] springsRootPaths = new string[] { springsRootPath1, springsRootPath2};
            action.SetVibrationObject(drivingVibrationFrequency, tranRootPath, springsRootPaths, naturalFrequency, drvingAmplitude,index);
        }
    }
}
