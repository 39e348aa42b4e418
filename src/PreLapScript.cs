using System;

public class PreLapScript : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static bool preLapCleared;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Set only when P_Collider2 leaves this trigger. It becomes true only if Lap2Script.lapCleared
    /// is false.
    /// </summary>
    public virtual void OnTriggerExit(UnityEngine.Collider other)
    {
        if (other.name == "P_Collider2")
        {
            if (!Lap2Script.lapCleared)
            {
                preLapCleared = true;
            }
            else if (Lap2Script.lapCleared)
            {
                preLapCleared = false;
            }
        }
    }

    public void Main()
    {
    }
}
