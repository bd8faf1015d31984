
namespace VallaTor
{
    /// <summary>
    /// Action-side view of buoyancy. Both values are write-only.
    /// </summary>
    public interface IBuoyantForceAction : IMechanicEngineComAction
    {
        /// <summary>
        /// 密度
        /// </summary>
        float density { set; }

        /// <summary>
        /// 液体体积
        /// </summary>
        float liquidVolume { set; }
    }
}
