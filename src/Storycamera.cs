/*
 * Runs the camera and dialogue side of a scripted story sequence. Awake registers the instance in
 * AllManage and blacks out the first story camera. StartStory fades that camera in, waits for clip
 * 0, then resets TalkControl to level 0 and passes it this object with the method name
 * StartOneStep. StartOneStep waits five seconds and, outside Map200, makes enemies attack one at a
 * time. The Playani overloads and Stopani play story clips and switch their cameras. BossWasDie
 * starts the level 5 dialogue, naming BossBoom.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Storycamera : MonoBehaviour
{

    public StoryAni[] Storyc;// 一共四个电影动画, 1=开始说第一句话时出现的动画
    public GameObject soul;// soulFX动画前出现白光,加个变身特效
    public GameObject soulFX;// 最后boss被打死后
    public TalkControl TC;// 主要负责对话的脚本
    public UIFindCamera UIFindCam;

    public void Awake()
    {
        AllManage.camStoryStatic = this;
        Storyc[0].SCamera.gameObject.SendMessage("BlackAll",SendMessageOptions.DontRequireReceiver);// 摄像机黑屏
    }

    public IEnumerator StartStory()
    {
        Storyc[0].SCamera.gameObject.SendMessage("BlackIn",SendMessageOptions.DontRequireReceiver);//摄像机黑屏慢慢消失
        yield return StartCoroutine("Playani", 0);//把索引为0的动画播放完之后往下执行
        TC = (TalkControl)FindObjectOfType(typeof(TalkControl));//把TalkControl对象挂载到TC上
        UIFindCam = (UIFindCamera)FindObjectOfType(typeof(UIFindCamera));
        // LevelID and step are reset before every ShowTalkAsStep call in these scripts, so each
        // conversation starts from its first step.
        TC.LevelID = 0;
        TC.step = 0;
        TC.ShowTalkAsStep(this.gameObject, "StartOneStep");//执行TalkControl的ShowTalkAsStep方法
        TC.changeIconAsProID(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText);//换头像
    }

    public IEnumerator StartOneStep()
    {
        if (!UIFindCam) UIFindCam = (UIFindCamera)FindObjectOfType(typeof(UIFindCamera));
        yield return new WaitForSeconds(5);//等待5秒钟
        if (Application.loadedLevelName != "Map200") StartCoroutine(MonsterOnebyOne());//执行MonsterOnebyOne()
    }

    public IEnumerator Playani(int i)
    {
        Storyc[i].animateO.animation.Play();//播放相应的电影动画
        // The wait uses animate's length rather than the clip playing on animateO, so the camera
        // switches off once that length has passed.
        yield return new WaitForSeconds(Storyc[i].animate.length);//等待播放完相应的实体动画的时间
        Storyc[i].SCamera.enabled = false;//摄像机出现或消失
    }

    public IEnumerator Playani(int i, Vector3 position)
    {
        Storyc[i].animateO.transform.position = position;//设置动画的位置
        Storyc[i].SCamera.enabled = true;//摄像机显示

        if (i == 3)
        {
            Storyc[i].SCamera.animation.Play();//播放摄像机动画
            soulFX.SetActiveRecursively(true);//灵魂特效
            soul.SetActiveRecursively(true);//灵魂
            yield return new WaitForSeconds(6);//最后boss出现的时候等待6秒时间
            if (Storyc[i] != null && Storyc[i].SCamera) Storyc[i].SCamera.gameObject.SendMessage("BlackOut", SendMessageOptions.DontRequireReceiver);
        }
        else Storyc[i].animateO.animation.Play();//播放实体动画

        // Only index 1 switches its camera off by itself; at other indexes the camera stays
        // enabled until Stopani is called.
        if (i == 1)
        {
            yield return new WaitForSeconds(Storyc[i].animate.length);//等待相应的时间
            if (Storyc[i] != null && Storyc[i].SCamera) Storyc[i].SCamera.enabled = false;//关闭摄像机的显示
        }

    }

    public void Stopani(int i)
    {
        Storyc[i].SCamera.enabled = false;//摄像机的显示关闭
    }

    public IEnumerator MonsterOnebyOne()
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Enemy");//找出所有的小怪
        for (int i = 0; i < gos.Length; i++)
        {
            // The check on gos[i] skips enemies destroyed during earlier waits. For enemies of
            // levels 5, 2 and 3, the level 5 and level 3 ones attack eight seconds apart, then the
            // second pass sends the level 2 one.
            if (gos[i] && ((MonsterStatus)gos[i].GetComponent(typeof(MonsterStatus))).getMonsterLevel() >= 3)//小怪的等级不低于3级
            {
                gos[i].SendMessage("ForceAttack", SendMessageOptions.DontRequireReceiver);//小怪的强制攻击
                yield return new WaitForSeconds(8);//等待8秒钟
            }

            yield return null;
        }

        // The search runs again, so the second pass sees enemies as they are after the first
        // pass's waits.
        gos = GameObject.FindGameObjectsWithTag("Enemy");//找出所有的小怪
        for (int j = 0; j < gos.Length; j++)
        {
            if (gos[j] && ((MonsterStatus)gos[j].GetComponent(typeof(MonsterStatus))).getMonsterLevel() < 3)//小怪等级低于3级
            {
                gos[j].SendMessage("ForceAttack", SendMessageOptions.DontRequireReceiver);//小怪的强制攻击
                yield return new WaitForSeconds(8);//等待8秒钟
            }

            yield return null;
        }
    }

    public IEnumerator BossWasDie()
    {
        // TC must already be set, by StartStory or in the inspector, before this coroutine reaches
        // the dialogue call.
        AllManage.UICLStatic.ObjDontControl.enabled = true;//新手指导的指引消失
        yield return new WaitForSeconds(3);//boss死后先播放3秒动画不说话
        TC.LevelID = 5;
        TC.step = 0;
        TC.ShowTalkAsStep(this.gameObject, "BossBoom");
    }

    public void BossBoom()
    {
    }

    void Main()
    {
    }

}
