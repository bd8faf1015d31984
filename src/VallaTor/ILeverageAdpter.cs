/*
 * Adapter mirror of ILeverageAction with the same four members, implemented by LeverageAdpter.
 */
using System;

namespace VallaTor
{
    public interface ILeverageAdpter : IMechanicEngineComponentAdpter
    {
        float offsetAngular { get; }
        void AddMechanicObject(string objID, float distance);
        void RemoveMechanicObject(string objID);

        void AddOffsetAngularChangedCallback(Action<float> callback);
    }
}
