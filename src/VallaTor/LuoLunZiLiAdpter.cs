/*
 * Wraps a LineDraw component on the owning object. Init resolves the named child transforms under
 * the owner's Unity object and hands them to AwakeLine; after that, DrawLine, ClearLine and
 * SetGameObjScale forward their arguments. SetOwner must run first, because it stores the owner
 * and finds or adds the component. Only Init can return something other than 0.
 */
using System;
using UnityEngine;
using VlabMechanicEngine;
using Autofac;

namespace VallaTor
{
    [Register(As = typeof(ILuoLunZiLiAdpter))]
    class LuoLunZiLiAdpter : MechanicComponentAdpter, ILuoLunZiLiAdpter
    {
        private LineDraw _com;

        /// <summary>
        /// Kept so that Init can find child transforms. It is null until SetOwner runs, and in that
        /// case Init returns -2.
        /// </summary>
        private MechanicObject owner;

        public int ClearLine()
        {
            _com.CleanLine();
            return 0;
        }

        public int DrawLine(float Volt, float Vspeed, float current, float degree, float GameObjScale)
        {
            _com.CaculateLine(Volt, Vspeed, current, degree, GameObjScale);
            return 0;
        }

        public override MechanicComponent GetComponent()
        {
            return _com;
        }

        public int Init(string BackStartPath, string SphereCenterPath, string[] PianZhuanBanDown_Paths, string[] PianZhuanBanUp_Paths)
        {
            // The argument checks come before the owner check, so bad input yields -1 even when no
            // owner is set.
            if (String.IsNullOrEmpty(BackStartPath) || String.IsNullOrEmpty(SphereCenterPath))
            {
                return -1;
            }
            // Each side needs exactly three paths. For example, two down paths and three up paths
            // return -1.
            if (PianZhuanBanDown_Paths.Length != 3 || PianZhuanBanUp_Paths.Length != 3)
            {
                return -1;
            }
            if (owner == null)
            {
                return -2;
            }
            GameObject obj = owner.UnityObject;
            // Paths are relative to the owner's transform and may use slash-separated nested
            // names. A path that matches nothing gives null, which is passed on to AwakeLine.
            var BackStart = obj.transform.Find(BackStartPath);
            var SphereCenter = obj.transform.Find(SphereCenterPath);
            Transform[] PianZhuanBanDown = new Transform[3];
            Transform[] PianZhuanBanUp = new Transform[3];
            PianZhuanBanDown[0] = obj.transform.Find(PianZhuanBanDown_Paths[0]);
            PianZhuanBanDown[1] = obj.transform.Find(PianZhuanBanDown_Paths[1]);
            PianZhuanBanDown[2] = obj.transform.Find(PianZhuanBanDown_Paths[2]);
            PianZhuanBanUp[0] = obj.transform.Find(PianZhuanBanUp_Paths[0]);
            PianZhuanBanUp[1] = obj.transform.Find(PianZhuanBanUp_Paths[1]);
            PianZhuanBanUp[2] = obj.transform.Find(PianZhuanBanUp_Paths[2]);
            _com.AwakeLine(obj, BackStart, SphereCenter, PianZhuanBanDown, PianZhuanBanUp);
            return 0;
        }

        public int SetGameObjScale(float GameObjScale)
        {
            _com.SetGameObjScale(GameObjScale);
            return 0;
        }

        public override void SetOwner(MechanicObject mo)
        {
            owner = mo;
            _com = mo.GetComponent<LineDraw>();
            if (_com == null)
            {
                _com = mo.AddComponent<LineDraw>();
            }
        }
    }
}
