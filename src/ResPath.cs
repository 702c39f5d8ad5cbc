/// <summary>
/// Resources paths for sound clips. ChangeBGM indexes BGM, where 0 is the only valid index.
/// </summary>
public class ResPath
{
    public static string kaishi = "Audio/kaishi";
    public static string kaizhan = "Audio/kaizhan";
    public static string shengli = "Audio/shengli";
    public static string shibai = "Audio/shibai";
    public static string shengji = "Audio/shengji";
    public static string[] BGM = { "Audio/bgm" };
}
