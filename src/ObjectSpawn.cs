/// <summary>
/// Spawns a networked pickup at this point over and over. Start snaps the spawner onto the ground
/// below it and waits until the shared manager reports PopInit. It then calls MakePop at once and
/// on a repeating timer. MakePop picks a prefab through randomPop and, only on the Photon master
/// client, instantiates it as a scene object. That happens only when pp is set and the previous
/// spawn no longer exists. pp then stays false until cooldown has waited reloadtime seconds.
/// </summary>
[System.Serializable]
public class ObjectSpawn : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] Poplist;
    public UnityEngine.GameObject[] Taskpoplist;
    public UnityEngine.GameObject baoxiang;
    private int reloadtime;
    public UnityEngine.GameObject PopPrefab;
    public bool pp;
    public UnityEngine.GameObject currentObject;
    public string PopName;
    public PhotonView photonView;
    private int ObjectID;
    public string Popid;

    public ObjectSpawn()
    {
        reloadtime = 300;
        pp = true;
        Popid = string.Empty;
    }

    public virtual System.Collections.IEnumerator Start()
    {
        move();
        // Polls each frame because the manager may not exist yet or may not have finished its
        // PopInit setup.
        while ((!(bool)((UnityEngine.Object)AllManage.mtwStatic)) || (!AllManage.mtwStatic.PopInit))
        {
            yield return null;
        }
        yield return null;
        yield return null;
        yield return null;
        MakePop();
        // The repeat interval is reloadtime + 1 seconds, 301 by default, so the 300-second
        // cooldown begun by a spawn has ended before the next tick.
        InvokeRepeating("MakePop", 0f, (float)(reloadtime + 1));
    }

    public virtual void move()
    {
        UnityEngine.RaycastHit raycastHit;
        raycastHit = default(UnityEngine.RaycastHit);
        if ((bool)UnityEngine.Physics.Raycast(((UnityEngine.Component)this).transform.position, -UnityEngine.Vector3.up, out raycastHit, 200f) && ((UnityEngine.Component)raycastHit.collider).CompareTag("Ground"))
        {
            ((UnityEngine.Component)this).transform.position = raycastHit.point + new UnityEngine.Vector3(0f, 0.5f, 0f);
        }
    }

    public virtual UnityEngine.GameObject randomPop()
    {
        UnityEngine.GameObject gameObject;
        // The default is a random Poplist entry; the integer Range excludes its upper bound, so
        // every index drawn is valid.
        gameObject = Poplist[UnityEngine.Random.Range(0, ((System.Array)Poplist).Length)];
        int num;
        num = 0;
        num = UnityEngine.Random.Range(0, 10);
        // A Popid of three or more characters picks a task prefab by number. For "105", parseInt
        // gives 105, minus 1 is 104, clamped to 12, so Taskpoplist[12] is used. For "001" the
        // index is 0.
        if (Popid.Length > 2)
        {
            gameObject = Taskpoplist[UnityEngine.Mathf.Clamp(UnityScript.Lang.UnityBuiltins.parseInt(Popid) - 1, 0, 12)];
        }
        else if (UnityEngine.Random.Range(0, 1000) > 998)
        {
            gameObject = baoxiang;
        }
        return gameObject;
    }

    public virtual void MakePop()
    {
        PopPrefab = randomPop();
        // The prefab is chosen on every client, but only the master client spawns. currentObject
        // compares equal to null again once the spawned object is destroyed, so this spawner keeps
        // at most one alive.
        if (PhotonNetwork.isMasterClient && pp && (UnityEngine.Object)currentObject == (UnityEngine.Object)null)
        {
            currentObject = PhotonNetwork.InstantiateSceneObject(((UnityEngine.Object)PopPrefab).name, ((UnityEngine.Component)this).transform.position, UnityEngine.Quaternion.identity, 0, (object[])null);
            currentObject.transform.eulerAngles = new UnityEngine.Vector3(0f, (float)UnityEngine.Random.Range(-90, 90), 0f);
            pp = false;
            // Keeps the Photon view ID of the object just spawned.
            ObjectID = ((PhotonView)(object)currentObject.GetComponent(typeof(PhotonView))).viewID;
            StartCoroutine_Auto(cooldown());
        }
    }

    public virtual System.Collections.IEnumerator cooldown()
    {
        yield return new UnityEngine.WaitForSeconds((float)reloadtime);
        pp = true;
    }

    public virtual void Main()
    {
    }
}
