/*
 * Adapter counterpart of the conical pendulum action, with the same two members.
 */
namespace VallaTor
{
    public interface IConicalPendulumAdpter : IMechanicEngineComponentAdpter
    {
        void SetObject(string hookEntityId, string qiuEntityId);
        float GetZhouQi();

    }
}
