/*
 * Places objects by ID at given distances and removes them. It reads the offset angle and
 * registers callbacks for changes to that angle.
 */
using System;

namespace VallaTor
{
    public interface ILeverageAction : IMechanicEngineComAction
    {
        float offsetAngular { get; }
        void AddMechanicObject(string objID, float distance);
        void RemoveMechanicObject(string objID);

        void AddOffsetAngularChangedCallback(Action<float> callback);
    }
}
