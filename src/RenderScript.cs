/// <summary>
/// Component with empty Start, Update and Main, so it does nothing at runtime.
/// </summary>
public class RenderScript : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public void Main()
    {
    }
}
