
/*
 * Action that takes hookEntityId and qiuEntityId IDs and reports a GetZhouQi value.
 */
namespace VallaTor
{
    public interface IConicalPendulumAction : IMechanicEngineComAction
    {
        void SetObject(string hookEntityId, string qiuEntityId);

        float GetZhouQi();
    }
}
