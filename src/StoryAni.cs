/*
 * Serializable data that groups a camera, an animated object and a clip, with no behaviour.
 */
using System;
using UnityEngine;
using UnityScript;

[Serializable]
public class StoryAni
{
    public Camera SCamera;
    public GameObject animateO;
    public AnimationClip animate;
}
