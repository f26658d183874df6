/*
 * Shows a sprite from the SongSprite atlas as the cursor when MoveStart is called, and clears it
 * after Fire1 is released; isMove ensures each started move clears only once.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SkillMove : MonoBehaviour
{
    public UICursor SongCursor;

    public UIAtlas SongSprite;

    private bool isMove;

    public SkillMove()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void MoveStart(string str)
    {
        isMove = true;
        UICursor.Set(SongSprite, str);
    }

    public virtual void Update()
    {
        if (Input.GetButtonUp("Fire1")) StartCoroutine_Auto(reMove());
    }

    public virtual IEnumerator reMove()
    {
        // Waits one frame before clearing, so the cursor stays through the frame in which the
        // button was released.
        yield return null;
        if (isMove)
        {
            // Reset before clearing, so further releases without a new MoveStart do nothing.
            isMove = false;
            MoveClear();
        }
    }

    public virtual void MoveClear()
    {
        UICursor.Clear();
    }

    public virtual void Main()
    {
    }
}
