
/*
 * Base for actions. The constructor takes the shared engine adapter, a subclass Bind adds a
 * component adapter and stores it, and UnBind removes that adapter again.
 */
namespace VallaTor
{
    public abstract class MechanicEngineComAction : IMechanicEngineComAction
    {

        protected IMechanicEngineAdpter _MechanicEngineAdpter;
        protected IMechanicEngineComponentAdpter _MechanicEngineComAdpter;
        public MechanicEngineComAction()
        {
            _MechanicEngineAdpter = MechanicEngineAdapter.GetInstance();
        }

        public abstract void Bind(string objId);
        public void UnBind(string objId)
        {
            // Before a successful Bind the component adapter is null, so UnBind does nothing.
            if (_MechanicEngineAdpter == null || _MechanicEngineComAdpter == null)
            {
                return;
            }
            _MechanicEngineAdpter.RemoveComponent(objId, _MechanicEngineComAdpter);
        }
    }
}
