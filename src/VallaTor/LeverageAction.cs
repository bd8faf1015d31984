/*
 * Action-layer facade for a lever. Bind attaches an ILeverageAdpter to the engine object with the
 * given id; after that, objects can be added at a distance or removed, angle-change callbacks
 * registered, and offsetAngular read. Every member after Bind goes to _adapter, which stays null
 * if Bind returned early.
 */
using AgentSystem;
using ASETool;
using System;
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(Singleton = false)]
    public class LeverageAction : MechanicEngineComAction, ILeverageAction
    {
        ILeverageAdpter _adapter;
        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            _adapter = _MechanicEngineAdpter.AddComponent<ILeverageAdpter>(objId);
            _MechanicEngineComAdpter = _adapter; 
        }

        public float offsetAngular
        {
            get { return _adapter.offsetAngular; }
        }

        public void AddMechanicObject(string objID, float distance)
        {
            _adapter.AddMechanicObject(objID, distance);
        }

        public void AddOffsetAngularChangedCallback(Action<float> callback)
        {
            _adapter.AddOffsetAngularChangedCallback(callback);
        }

        public void RemoveMechanicObject(string objID)
        {
            _adapter.RemoveMechanicObject(objID);
        }
    }
}
