/*
 * Adapter mirror of the forced vibration action, with the same setup call and write-only driving
 * and natural frequencies.
 */
using UnityEngine;

namespace VallaTor
{
    public interface ISpringForcedVibrationAdpter : IMechanicEngineComponentAdpter
    {
        float DrivingVibrationFrequency { set; }

        float NaturalFrequency { set; }

        void UpdateDrivingFrequency();

        void SetVibrationObject(float drivingVibrationFrequency, string tranRootPath, string[] springsRootPath, float naturalFrequency, float drvingAmplitude, int index);
    }
}
