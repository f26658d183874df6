/// <summary>
/// Maps between scene GameObjects and the integer IDs used for players and monsters. GetInstanceID
/// reads the ID from a PlayerStatus component or, failing that, a MonsterNetView, and returns 0
/// when neither is present. The two Find methods resolve an ID the other way. The local player's
/// own ID goes straight to the main character, and any other ID is looked up among area-of-interest
/// objects. A monster-handler lookup is the fallback when either path yields nothing.
/// </summary>
[System.Serializable]
public class ObjectFinder : UnityEngine.MonoBehaviour
{
    public ObjectFinder()
    {
    }

    /// <summary>
    /// PlayerStatus is checked first, so a GameObject carrying both components reports its player
    /// ID.
    /// </summary>
    public static int GetInstanceID(UnityEngine.GameObject Go)
    {
        PlayerStatus playerStatus;
        playerStatus = (PlayerStatus)(object)Go.GetComponent(typeof(PlayerStatus));
        int num;
        if ((UnityEngine.Object)playerStatus != (UnityEngine.Object)null)
        {
            num = playerStatus.instanceID;
        }
        else
        {
            MonsterNetView monsterNetView;
            monsterNetView = (MonsterNetView)(object)Go.GetComponent(typeof(MonsterNetView));
            num = !((UnityEngine.Object)monsterNetView != (UnityEngine.Object)null) ? 0 : monsterNetView.MonsterID;
        }
        return num;
    }

    public static UnityEngine.Transform FindTargetTransform(int ID)
    {
        UnityEngine.GameObject gameObject;
        gameObject = null;
        if (ID == PlayerUtil.myID)
        {
            gameObject = ((UnityEngine.Component)PlayerStatus.MainCharacter).gameObject;
        }
        else
        {
            gameObject = ObjectAccessor.getAOIObject(ID);
        }
        // Reached whenever the first lookup found nothing, so an ID known to neither source ends
        // as null.
        if ((UnityEngine.Object)gameObject == (UnityEngine.Object)null)
        {
            gameObject = MonsterHandler.GetInstance().FindMonsterByMonsterID(ID);
        }
        return !((UnityEngine.Object)gameObject != (UnityEngine.Object)null) ? null : gameObject.transform;
    }

    /// <summary>
    /// Same lookup order as FindTargetTransform, but returns the GameObject itself instead of its
    /// transform.
    /// </summary>
    public static UnityEngine.GameObject FindTargetGameObject(int ID)
    {
        UnityEngine.GameObject gameObject;
        gameObject = null;
        if (ID == PlayerUtil.myID)
        {
            gameObject = ((UnityEngine.Component)PlayerStatus.MainCharacter).gameObject;
        }
        else
        {
            gameObject = ObjectAccessor.getAOIObject(ID);
        }
        if ((UnityEngine.Object)gameObject == (UnityEngine.Object)null)
        {
            gameObject = MonsterHandler.GetInstance().FindMonsterByMonsterID(ID);
        }
        return gameObject;
    }

    public virtual void Main()
    {
    }
}
