
/*
 * Initialises from transform paths, then draws or clears lines and sets a scale. Each call returns
 * an integer status code.
 */
namespace VallaTor
{
    public interface ILuoLunZiLiAction : IMechanicEngineComAction
    {
        int Init(string BackStartPath, string SphereCenterPath, string[] PianZhuanBanDown_Paths, string[] PianZhuanBanUp_Paths);
        int DrawLine(float Volt, float Vspeed, float current, float degree, float GameObjScale);
        int ClearLine();
        int SetGameObjScale(float GameObjScale);
    }
}
