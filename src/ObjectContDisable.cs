/// <summary>
/// Keeps its GameObject switched on: Awake forces it active, and OnDisable sets it active again
/// each time it is deactivated. Any exception thrown in either step is swallowed.
/// </summary>
[System.Serializable]
public class ObjectContDisable : UnityEngine.MonoBehaviour
{
    public ObjectContDisable()
    {
    }

    public virtual void OnDisable()
    {
        try
        {
            // The bool conversion is false for a destroyed Unity object, so nothing is reactivated
            // once the GameObject is gone.
            if ((bool)((UnityEngine.Object)((UnityEngine.Component)this).gameObject))
            {
                ((UnityEngine.Component)this).gameObject.active = true;
            }
        }
        catch (System.Exception)
        {
        }
    }

    public virtual void Awake()
    {
        try
        {
            ((UnityEngine.Component)this).gameObject.active = true;
        }
        catch (System.Exception)
        {
        }
    }

    public virtual void Main()
    {
    }
}
