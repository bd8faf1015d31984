/*
 * Engine component initialised with a radius and the IDs in lunziID, with monitoring switched on
 * or off separately.
 */
using UnityEngine;
using VallaTor;


namespace BrideLin
{
    /// <summary>
    /// 滑块变速运动接口
    /// </summary>
    public interface ISmallCarAction : IMechanicEngineComAction
    {
        void Init(float radius, string[] lunziID);
        void SetMonitorState(bool isStart);
    }
}
