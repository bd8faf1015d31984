/*
 * Thin adapter over the engine's HaiMianModel. SetOwner finds or attaches the component, Init
 * passes the volume and tanXingMoLiang values, OnSuperOrDownPosition reports an object's contact
 * area and mass, and GetSinkHeight reads back a value from the component. Every call but SetOwner
 * dereferences _com, so SetOwner must run first.
 */
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(As = typeof(IHaiMianAdpter))]
    class HaiMianAdpter : MechanicComponentAdpter, IHaiMianAdpter
    {
        private VlabMechanicEngine.HaiMianModel _com;
        public void Init(float volume, float tanXingMoLiang)
        {
            _com.Init(volume, tanXingMoLiang);
        }

        public void OnSuperOrDownPosition(string objID, float contactArea, float mass)
        {
            _com.OnSuperOrDownPosition(objID, contactArea, mass);
        }

        public float GetSinkHeight()
        {
            return _com.GetSinkHeight();
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.HaiMianModel>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.HaiMianModel>();
            }
        }
    }
}
