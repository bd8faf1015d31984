/*
 * Binds an adapter component to an object and forwards line clearing, line drawing, initialisation
 * and scale changes to it, returning the adapter's int result unchanged. Bind is declared last but
 * must run first. When the engine adapter is null, it returns early and leaves adapter unset.
 */
using UnityEngine;
using Autofac;

namespace VallaTor
{
    [Register(Singleton = false)]
    internal class CLuoLunZiLiAction : MechanicEngineComAction, ILuoLunZiLiAction
    {
        private ILuoLunZiLiAdpter adapter;

        public int ClearLine()
        {
            return adapter.ClearLine();
        }

        public int DrawLine(float Volt, float Vspeed, float current, float degree, float GameObjScale)
        {
            return adapter.DrawLine(Volt, Vspeed, current, degree, GameObjScale);
        }

        public int Init(string BackStartPath, string SphereCenterPath, string[] PianZhuanBanDown_Paths, string[] PianZhuanBanUp_Paths)
        {
            // Both path arrays go to the adapter as the same array references; no copy is made
            // here.
            return adapter.Init(BackStartPath, SphereCenterPath, PianZhuanBanDown_Paths, PianZhuanBanUp_Paths);
        }

        public int SetGameObjScale(float GameObjScale)
        {
            return adapter.SetGameObjScale(GameObjScale);
        }

        public override void Bind(string objId)
        {
            if (_MechanicEngineAdpter == null) return;
            adapter = _MechanicEngineAdpter.AddComponent<ILuoLunZiLiAdpter>(objId);
            _MechanicEngineComAdpter = adapter;
        }
    }
}
