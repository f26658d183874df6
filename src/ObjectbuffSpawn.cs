/// <summary>
/// Respawns a buff object at this point over Photon. Start drops the spawner onto the ground, waits
/// one frame and calls MakePop now and then every reloadtime + 1 seconds, 91 by default. On the
/// connected master client MakePop plays effect 163 through the ef RPC and creates the scene
/// object. It then clears pp on every client with the buffered TongBupp RPC. cooldown sets pp back
/// to true the same way after reloadtime seconds.
/// </summary>
[System.Serializable]
public class ObjectbuffSpawn : UnityEngine.MonoBehaviour
{
    public int reloadtime;
    public UnityEngine.GameObject PopPrefab;
    public bool pp;
    public UnityEngine.GameObject currentObject;
    public PhotonView photonView;

    public ObjectbuffSpawn()
    {
        reloadtime = 90;
        pp = true;
    }

    public virtual System.Collections.IEnumerator Start()
    {
        move();
        yield return null;
        MakePop();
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

    public virtual void MakePop()
    {
        // All four conditions must hold; currentObject reads as null once the spawned object is
        // destroyed, so at most one buff from this spawner exists at a time.
        if (PhotonNetwork.connected && PhotonNetwork.isMasterClient && pp && (UnityEngine.Object)currentObject == (UnityEngine.Object)null)
        {
            photonView.RPC("ef", new object[]{(object)163});
            currentObject = PhotonNetwork.InstantiateSceneObject(((UnityEngine.Object)PopPrefab).name, ((UnityEngine.Component)this).transform.position, UnityEngine.Quaternion.identity, 0, (object[])null);
            currentObject.transform.eulerAngles = new UnityEngine.Vector3(0f, (float)UnityEngine.Random.Range(-90, 90), 0f);
            // With AllBuffered, clients joining later replay these calls in order and end with the
            // latest pp value, so whichever client is master sees the current cooldown state.
            photonView.RPC("TongBupp", PhotonTargets.AllBuffered, new object[]{(object)false});
            StartCoroutine_Auto(cooldown());
        }
    }

    [UnityEngine.RPC]
    public virtual void TongBupp(bool p)
    {
        pp = p;
    }

    public virtual System.Collections.IEnumerator cooldown()
    {
        yield return new UnityEngine.WaitForSeconds((float)reloadtime);
        // Re-enables spawning on every client; the next MakePop tick then spawns if the last buff
        // is gone.
        photonView.RPC("TongBupp", PhotonTargets.AllBuffered, new object[]{(object)true});
    }

    [UnityEngine.RPC]
    public virtual void ef(int i)
    {
        AllResources.EffectGamepoolStatic.SpawnEffect(i, ((UnityEngine.Component)this).transform);
    }

    public virtual void Main()
    {
    }
}
