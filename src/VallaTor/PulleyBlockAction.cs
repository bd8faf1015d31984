/*
 * Binds a pulley block component adapter to an object. It forwards hook, link and measure objects,
 * the pulley layout and the moving pulley mass to that adapter, and reads back balance force and
 * line count. Bind must succeed before other members run, because each goes straight to the stored
 * adapter.
 */
using Autofac;
using UnityEngine;

namespace VallaTor
{
    [Register(Singleton = false)]
    public class PulleyBlockAction : MechanicEngineComAction, IPulleyBlockAction
    {
        private IPulleyBlockAdpter _adapter;
        public override void Bind(string objId)
        {
            // Without an engine adapter, Bind stops early and both adapter fields stay null.
            if (_MechanicEngineAdpter == null) return;
            _adapter = _MechanicEngineAdpter.AddComponent<IPulleyBlockAdpter>(objId);
            _MechanicEngineComAdpter = _adapter;
        }

        public Vector3 balanceForce
        {
            get { return _adapter.balanceForce; }
        }

        public int lineCount
        {
            get { return _adapter.lineCount; }
        }

        public void SetHookObject(string objID)
        {
            _adapter.SetHookObject(objID);
        }

        public void SetLinkObject(string objID)
        {
            _adapter.SetLinkObject(objID);
        }

        /// <summary>
        /// objID1 with pulleyBlockLinkObjPath, and objID2 with linkObjPath, each name an object and
        /// a child within it whose position is tracked. An empty path means the object itself.
        /// </summary>
        public void SetMeasureObject(string objID1, string pulleyBlockLinkObjPath, string objID2, string linkObjPath)
        {
            _adapter.SetMeasureObject(objID1, pulleyBlockLinkObjPath, objID2, linkObjPath);
        }

        public void SetPulleyType(int movingPulleyCount, int fixedPulleyCount, bool isLineRight)
        {
            _adapter.SetPulleyType(movingPulleyCount, fixedPulleyCount, isLineRight);
        }

        public void SetMovingPulleyMass(float mass)
        {
            _adapter.SetMovingPulleyMass(mass);
        }

        public void RemoveHookObject()
        {
            _adapter.RemoveHookObject();
        }

        public void RemoveLinkObject()
        {
            _adapter.RemoveLinkObject();
        }

        public  void RemoveMeasureObject()
        {
            _adapter.RemoveMeasureObject();
        }
    }
}
