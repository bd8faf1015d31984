/*
 * Sets up a pulley block from moving and fixed pulley counts and a line side, attaches hook, link
 * and measure objects, each of which can be removed, and exposes the rope's net force and line
 * count.
 */
using UnityEngine;

namespace VallaTor
{
    public interface IPulleyBlockAction : IMechanicEngineComAction
    {
        void SetPulleyType(int movingPulleyCount, int fixedPulleyCount, bool isLineRight);

        void SetHookObject(string objID);

        void SetLinkObject(string objID);

        void SetMeasureObject(string objID1, string pulleyBlockLinkObjPath, string ObjID2, string linkObjPath);
        /// <summary>
        /// 钩码所受的绳子的合力
        /// </summary>
        /// <returns></returns>
        Vector3 balanceForce { get; }

        void SetMovingPulleyMass(float mass);

        void RemoveHookObject();

        void RemoveLinkObject();

        void RemoveMeasureObject();
        /// <summary>
        /// 绳子根数
        /// </summary>
        int lineCount { get; }
    }
}
