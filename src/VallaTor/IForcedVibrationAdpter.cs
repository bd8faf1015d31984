/*
 * Adapter side of forced vibration: configures the two objects, then reads frequency, swing angle
 * and amplitude without arguments.
 */
namespace VallaTor
{
    public interface IForcedVibrationAdpter : IMechanicEngineComponentAdpter
    {
        void SetVibrationObject(float drivingObjLength, string drivingObjID, float forcedVibrationObjLength, string forcedVibrationObjID, float drivingSwingAngularForced, float drivingSwingAngularBegin);

        float GetFrequency();
        float GetSwingAngular();
        float GetSwingAmplitude();
    }
}
