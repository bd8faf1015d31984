/*
 * Engine component for forced spring vibration, set up with a driving frequency, natural
 * frequency, amplitude, a root path, spring root paths and an index.
 */
using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 弹簧受迫振动接口
    /// </summary>
    public interface ISpringForcedVibrationAction : IMechanicEngineComAction
    {
        float DrivingVibrationFrequency { set; }

        float NaturalFrequency { set; }

        void UpdateDrivingFrequency();

        void SetVibrationObject(float drivingVibrationFrequency, string tranRootPath, string[] springsRoot, float naturalFrequency, float drvingAmplitude, int index);
    }
}
