// Stand-in for the iTween package's screen fade. A fade is a renderer's work: this keeps the amount
// asked for and draws nothing.
public class iTween
{
    internal static float fadeAmount;

    public static void CameraFadeAdd() { }

    public static void CameraFadeTo(float amount, float time) { fadeAmount = amount; }
}
