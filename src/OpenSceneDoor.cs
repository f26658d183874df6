/// <summary>
/// Raises a door once every listed MonsterSpawn reports cleared. Update polls LookMSPIsClear at
/// most about every two seconds until open is set. OpenDoor then lifts the object each frame at
/// moveSpeed units per second until its height reaches 37.
/// </summary>
[System.Serializable]
public class OpenSceneDoor : UnityEngine.MonoBehaviour
{
    public int ptime;
    public bool open;
    public MonsterSpawn[] msp;
    public float moveSpeed;

    public OpenSceneDoor()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // ptime holds the next poll time truncated to whole seconds. At Time.time 10.7 it becomes
        // 12, so the next check runs once time passes 12.
        if ((!(UnityEngine.Time.time <= (float)ptime)) && !open)
        {
            ptime = (int)(UnityEngine.Time.time + 2f);
            if (LookMSPIsClear())
            {
                StartCoroutine_Auto(OpenDoor());
            }
        }
    }

    /// <summary>
    /// Returns false at the first spawner not yet cleared and true after checking all of them; an
    /// empty msp array counts as cleared.
    /// </summary>
    public virtual bool LookMSPIsClear()
    {
        int num;
        num = 0;
        int num2;
        for (;;)
        {
            if (num < UnityScript.Lang.Extensions.get_length((System.Array)msp))
            {
                if (!msp[num].IsCleared())
                {
                    num2 = 0;
                    break;
                }
                num++;
                continue;
            }
            num2 = 1;
            break;
        }
        return num2 != 0;
    }

    public virtual System.Collections.IEnumerator OpenDoor()
    {
        // Set first so Update stops polling and no second coroutine starts while the door moves.
        open = true;
        float num;
        num = default(float);
        UnityEngine.Vector3 vector;
        vector = default(UnityEngine.Vector3);
        float num2;
        num2 = default(float);
        UnityEngine.Vector3 vector2;
        vector2 = default(UnityEngine.Vector3);
        // The position is not clamped, so the last step can carry y a little past 37.
        while (((UnityEngine.Component)this).transform.position.y < 37f)
        {
            num = (num2 = ((UnityEngine.Component)this).transform.position.y + moveSpeed * UnityEngine.Time.deltaTime);
            vector = (vector2 = ((UnityEngine.Component)this).transform.position);
            vector2.y = num2;
            ((UnityEngine.Component)this).transform.position = vector2;
            yield return null;
        }
    }

    public virtual void Main()
    {
    }
}
