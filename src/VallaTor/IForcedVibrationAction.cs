
/*
 * Configures two vibrating objects by ID. Unlike the adapter, its swing getters take a vibration
 * ID, and it has no frequency getter.
 */
namespace VallaTor
{
    public interface IForcedVibrationAction : IMechanicEngineComAction
    {
        void SetVibrationObject(float drivingObjLength, string drivingObjID, 
            float forcedVibrationObjLength, string forcedVibrationObjID,
            float drivingSwingAngularForced, float drivingSwingAngularBegin);
        float GetSwingAngular(string VibrationID);

        float GetSwingAmplitude(string VibrationID);
    }
}
