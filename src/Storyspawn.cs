/*
 * Stages the boss encounter of the scripted story. Start waits for the main character, grows each
 * small-monster spawner in and enables its collider two seconds apart, and widens cc to radius
 * 100. It then checks every second until the boss spawner reports cleared, and starts SpawnBoss
 * once. SpawnBoss plays story clip 1 at this position, grows this object, enables its collider,
 * pauses every enemy and starts dialogue level 1 naming BossStep. BossStep, createPlayer and
 * MonsterGoOn continue the same way through levels 3 and 4.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Storyspawn : MonoBehaviour
{

    public PhotonView photonView;
    public MonsterSpawn MonsterSpBoss;// boss怪物出生的脚本
    public MonsterSpawn[] MonsterSp;// 小怪物出生的脚本
    public SphereCollider cc;
    public Storycamera Story;
    private bool pp;
    private GameObject[] gos;
    public TalkControl TC;

    public Storyspawn()
    {
        // pp keeps Start's polling loop running; clearing it once SpawnBoss starts stops the boss
        // from spawning twice.
        pp = true;
    }

    // Use this for initialization
    public void Awake()
    {
        //隐藏boss的区域
        this.GetComponent<Collider>().enabled = false;
    }

    public IEnumerator Start()
    {
        while (!PlayerStatus.MainCharacter) //等待玩家出生
        {
            yield return null;
        }

        yield return null;
        //产生怪物
        foreach (MonsterSpawn tt in MonsterSp)
        {
            StartCoroutine(Bigger(tt.gameObject));
            tt.gameObject.GetComponent<Collider>().enabled = true;
            yield return new WaitForSeconds(2);
        }

        yield return new WaitForSeconds(3);
        cc.radius = 100;

        while (pp)
        {
            if (MonsterSpBoss.IsCleared()) //区域内没有怪物
            {
                StartCoroutine(SpawnBoss());
                pp = false;
            }

            yield return new WaitForSeconds(1);
        }
    }

    //放大效果
    public IEnumerator Bigger(GameObject tt)
    {
        // Scale grows by 0.2 per second from 0.01, so it takes about five seconds. The loop exits
        // once the value passes 1, leaving the last scale set just under 1.
        tt.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        float tempscale = 0.01f;
        //放大效果
        while (tempscale <= 1)
        {
            tt.transform.localScale = new Vector3(tempscale, tempscale, tempscale);
            tempscale += Time.deltaTime * 0.2f;        //越高 放的越快
            yield return null;
        }
    }

    public IEnumerator SpawnBoss()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(Story.Playani(1, transform.position));      //播放电影  混假  出生boss
        StartCoroutine(Bigger(gameObject));         //防大
        yield return null;
        //地下出现特效
        GetComponent<Collider>().enabled = true;

        photonView.RPC("PlayEffect", 114);

        yield return new WaitForSeconds(1.5f);
        //停止所有的怪的移动和攻击

        gos = GameObject.FindGameObjectsWithTag("Enemy");
        Debug.Log("K_________Spawn Boss Stop Animation. +");

        foreach (GameObject go in gos)
        {
            Debug.Log("K_________Spawn Boss Stop Animation. + " + go.name);

            go.SendMessage("PauseAttack", true, SendMessageOptions.DontRequireReceiver);
        }

        //新手指导  开始

        TC = (TalkControl)FindObjectOfType(typeof(TalkControl));
        TC.LevelID = 1;
        TC.step = 0;
        TC.ShowTalkAsStep(this.gameObject, "BossStep");
        //新手指导  结束
        yield return new WaitForSeconds(2);
        // Hides the clip 1 camera two seconds after the dialogue starts, whether or not Playani's
        // own wait on clip 1 has ended.
        Story.Stopani(1);
    }

    public void BossStep()
    {
        TC.LevelID = 3;
        TC.step = 0;
        TC.ShowTalkAsStep(this.gameObject, "createPlayer");
    }

    public IEnumerator createPlayer()
    {
        StartCoroutine(AllManage.jiaochengCLStatic.CreateRobot2());
        yield return new WaitForSeconds(1);
        TC.LevelID = 4;
        TC.step = 0;
        TC.ShowTalkAsStep(this.gameObject, "MonsterGoOn");
    }


    public IEnumerator MonsterGoOn()
    {

        // Five rounds one second apart repeat the attack order, each reaching the enemies found by
        // a new tag search.
        int trytime = 5;

        while (trytime > 0)
        {

            gos = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject go in gos)
            {
                go.SendMessage("ForceAttack", SendMessageOptions.DontRequireReceiver);
            }

            trytime -= 1;
            yield return new WaitForSeconds(1);
        }
    }

    [RPC]
    public void PlayEffect(int i)
    {
        AllResources.EffectGamepoolStatic.SpawnEffect(i, transform);
    }

    void Main()
    {
    }
}
