/// <summary>
/// 計時器：每累積到 ControlTime 回報一次，並重新計時
/// </summary>
public class TimeHelper
{
    private float elapsed;
    private bool isEnabled = true;

    public TimeHelper(float controlTime)
    {
        ControlTime = controlTime;
    }

    /// <summary>
    /// 控制時間
    /// </summary>
    public float ControlTime
    {
        get;
        set;
    }

    /// <summary>
    /// 累加時間，到達 ControlTime 時回傳 true
    /// </summary>
    public bool Run(float deltaTime)
    {
        if (!isEnabled)
        {
            return false;
        }
        elapsed += deltaTime;
        if (elapsed >= ControlTime)
        {
            // The count restarts at 0, so any overshoot is dropped: with ControlTime 1 and steps
            // of 0.6, true comes at 1.2 and the extra 0.2 is lost.
            elapsed = 0;
            return true;
        }
        return false;
    }

    public void Enable()
    {
        isEnabled = true;
        elapsed = 0;
    }

    public void Disable()
    {
        // Disabling keeps the count, but Enable clears it.
        isEnabled = false;
    }
}
