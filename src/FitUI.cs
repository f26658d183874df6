/*
 * Enlarges this camera's orthographic size by 1.5*height/width when height/width is at least 3/4
 * or the scene is "Loading 1".
 */
using UnityEngine;

[System.Serializable]
public class FitUI : MonoBehaviour {

 public void Awake () 
 {
 	float aa=Screen.height;
 	float b=Screen.width;
 	float c =  aa/b;
 	if(c >= 3.0f/4.0f||Application.loadedLevelName =="Loading 1")
 	{
 		camera.orthographicSize = camera.orthographicSize*1.5f*Screen.height/Screen.width;
 	}
 	// This condition implies the first one, so Login-2 on such a screen gets both factors. For
 	// example, at 1024x768 a size of 1 becomes 1.125, then 1.35.
 	if(!(c < 3.0f/4.0f)&&Application.loadedLevelName =="Login-2")
 	{
 		camera.orthographicSize = camera.orthographicSize*1.6f*Screen.height/Screen.width;
 	}
 }
}
