/*
 * Adapter over the engine's SpringForcedVibration component. SetOwner records the owning
 * MechanicObject and finds or attaches the component. The frequency setters and
 * UpdateDrivingFrequency forward to it, and SetVibrationObject resolves scene paths to Transforms
 * before handing them over with the frequencies, amplitude and index.
 */
using UnityEngine;
using Autofac;
namespace VallaTor 
{
    /// <summary>
    /// 固有频率不等于驱动频率的，一个弹簧，外力驱动的，水平弹簧振子模型.
    /// </summary>
    [Register(As = typeof(ISpringForcedVibrationAdpter))]
    class SpringForcedVibrationAdpter : MechanicComponentAdpter, ISpringForcedVibrationAdpter
    { 
        private VlabMechanicEngine.SpringForcedVibration _com;
        private VlabMechanicEngine.MechanicObject owner;

        /// <summary>
        /// 设置驱动摆动频率
        /// </summary>
        public float DrivingVibrationFrequency
        {
            set
            {
                _com.DrivingVibrationFrequency = value;
            }
        }
        /// <summary>
        /// 设置固有频率
        /// </summary>
        public float NaturalFrequency
        {
            set
            {
                _com.NaturalFrequency = value;
            }
        }
        /// <summary>
        /// 更新驱动摆动频率
        /// </summary>
        public void UpdateDrivingFrequency()
        {
            _com.UpdateDrivingFrequency();
        }
        /// <summary>
        /// 初始化受迫振动的相关数据
        /// </summary>
        /// <param name="naturalFrequency">f固有频率</param>
        public void SetVibrationObject(float drivingVibrationFrequency,string tranRootPath, string[] springsRootPath, float naturalFrequency, float drvingAmplitude,int index)
        {
            // GameObject.Find searches active objects by name or hierarchy path, such as
            // "Rig/Base". A path with no active match makes Find return null, and the .transform
            // access then throws.
            var trans = GameObject.Find(tranRootPath).transform;
            
            // Springs are resolved in the order of springsRootPath, so springsTrans[i] corresponds
            // to springsRootPath[i] when passed to the component.
            var springsTrans = new Transform[springsRootPath.Length];
            for (int i = 0; i < springsRootPath.Length; i++)
            {
                springsTrans[i] = GameObject.Find(springsRootPath[i]).transform;
            }
            _com.SetVibrationObject(drivingVibrationFrequency,trans,springsTrans, naturalFrequency, drvingAmplitude, index);
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            owner = fo;
            _com = fo.GetComponent<VlabMechanicEngine.SpringForcedVibration>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.SpringForcedVibration>();
            }
        }
    }
}
