/*
 * Binds a spring forced vibration component adapter to an object. It forwards frequencies, an
 * amplitude, transform paths, an index and frequency updates to that adapter. Bind must succeed
 * before other members are called, since each uses the stored adapter.
 */
using Autofac;

namespace VallaTor
{
    [Register(Singleton = false)]
    class SpringForcedVibrationAction:MechanicEngineComAction, ISpringForcedVibrationAction
    {
        private ISpringForcedVibrationAdpter adapter;
        public override void Bind(string objId)
        {
            // Without an engine adapter, Bind returns early and the adapter stays null.
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<ISpringForcedVibrationAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }

        public float DrivingVibrationFrequency
        {
            set { adapter.DrivingVibrationFrequency = value; }
        }

        public float NaturalFrequency
        {
            set { adapter.NaturalFrequency = value; }
        }

        public void UpdateDrivingFrequency()
        {
            adapter.UpdateDrivingFrequency();
        }

        public void SetVibrationObject(float drivingVibrationFrequency, string tranRootPath, string[] springsRoot, float naturalFrequency, float drvingAmplitude,
            int index)
        {
            adapter.SetVibrationObject(drivingVibrationFrequency, tranRootPath, springsRoot, naturalFrequency, drvingAmplitude,index);
        }
    }
}
