/// <summary>
/// Component whose Start, Update and trigger-exit handler are all empty, so it has no behaviour.
/// </summary>
public class TunnelEntryScript : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerExit(UnityEngine.Collider other)
    {
    }

    public void Main()
    {
    }
}
