/*
 * Binds a pulley component adapter to an object by ID and forwards every setter, remover and
 * reading to it unchanged. Bind must succeed before any other member is used, because each one
 * goes straight to the stored adapter.
 */
using Autofac;
using UnityEngine;

namespace VallaTor
{
    [Register(Singleton = false)]
    public class PulleyAction : MechanicEngineComAction, IPulleyAction
    {
        private IPulleyAdpter _adapter;
        public override void Bind(string objId)
        {
            // Without an engine adapter, Bind returns early and leaves both adapter fields null.
            if (_MechanicEngineAdpter == null) return;
            _adapter = _MechanicEngineAdpter.AddComponent<IPulleyAdpter>(objId);
            // Also stored in the base field so that UnBind can remove this component adapter.
            _MechanicEngineComAdpter = _adapter;
        }

        public Vector3 balanceForce
        {
            get { return _adapter.balanceForce; }
        }

        public int pulleyType
        {
            get { return _adapter.pulleyType; }
        }

        public void SetDownObject(string objID)
        {
            _adapter.SetDownObject(objID);
        }

        /// <summary>
        /// The two path strings name child transforms whose positions the adapter tracks. An empty
        /// path means the object itself.
        /// </summary>
        public void SetLeftObject(string objID, string pulleyLeftLinkObjPath, string linkObjPath)
        {
            _adapter.SetLeftObject(objID, pulleyLeftLinkObjPath, linkObjPath);
        }

        public void SetRightObject(string objID, string pulleyRightLinkObjPath, string linkObjPath)
        {
            _adapter.SetRightObject(objID, pulleyRightLinkObjPath, linkObjPath);
        }

        public void SetUpObject(string objID)
        {
            _adapter.SetUpObject(objID);
        }

        public void RemoveUpObject()
        {
             _adapter.RemoveUpObject();
}

        public  void RemoveDownObject()
        {
            _adapter.RemoveDownObject();
        }

        public  void RemoveLeftObject()
        {
            _adapter.RemoveLeftObject();
        }

        public void RemoveRightObject()
        {
            _adapter.RemoveRightObject();
        }
    }
}
