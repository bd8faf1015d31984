/*
 * Adapter mirror of ILuoLunZiLiAction. In LuoLunZiLiAdpter, Init returns negative codes on bad
 * input and every other call returns 0.
 */
namespace VallaTor
{
    public interface ILuoLunZiLiAdpter : IMechanicEngineComponentAdpter
    {
        int Init(string BackStartPath, string SphereCenterPath, string[] PianZhuanBanDown_Paths,
            string[] PianZhuanBanUp_Paths);
        int DrawLine(float Volt, float Vspeed, float current, float degree, float GameObjScale);
        int ClearLine();
        int SetGameObjScale(float GameObjScale);
    }
}
