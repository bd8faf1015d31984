/*
 * Base for the component adapters, giving MechanicEngineAdapter SetOwner to bind them and
 * GetComponent to remove them.
 */
using UnityEngine;
namespace VallaTor
{
    internal abstract class MechanicComponentAdpter : IMechanicEngineComponentAdpter
    {
        public abstract void SetOwner(VlabMechanicEngine.MechanicObject fo);
        public abstract VlabMechanicEngine.MechanicComponent GetComponent();

    }
}
