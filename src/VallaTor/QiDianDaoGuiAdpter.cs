/*
 * Finds or attaches the engine's QiDianDaoGui component on its owner. It then initialises the
 * component with a left and a right object, each paired with a material id, through the Init on
 * BaseEnergy. SetOwner must run before InitLeftAndRightObjet.
 */
using UnityEngine;
using Autofac;
namespace VallaTor
{
    [Register(As = typeof(IQiDianDaoGuiAdpter))]
    class QiDianDaoGuiAdpter : MechanicComponentAdpter, IQiDianDaoGuiAdpter
    {
        private VlabMechanicEngine.QiDianDaoGui _com;
        public void InitLeftAndRightObjet(int leftMaterial, string leftObjID, int rightMaterial, string rightObjID)
        {
            // Ids are resolved through the engine singleton and passed on as GetObject returns
            // them, with no null check here.
            VlabMechanicEngine.MechanicObject leftMechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(leftObjID);
            VlabMechanicEngine.MechanicObject rightMechanicObj = VlabMechanicEngine.MechanicEngine.GetInstance().GetObject(rightObjID);
            ((VlabMechanicEngine.BaseEnergy)_com).Init(leftMaterial, leftMechanicObj, rightMaterial, rightMechanicObj);
        }

        public override VlabMechanicEngine.MechanicComponent GetComponent()
        {
            return _com;
        }

        public override void SetOwner(VlabMechanicEngine.MechanicObject fo)
        {
            _com = fo.GetComponent<VlabMechanicEngine.QiDianDaoGui>();
            if (_com == null)
            {
                _com = fo.AddComponent<VlabMechanicEngine.QiDianDaoGui>();
            }
        }
    }
}
