/*
 * Shows the title screen. OnGUI draws the background, the title and two buttons on every GUI pass.
 * Start fetches the current Android activity, which the start button calls through its getpoint
 * method, and getmessage moves on to Level1 only when handed "yes".
 */
using System;
using UnityEngine;


public class MainScene : MonoBehaviour
{
    public Texture mainbackground;//背景图片
    private AndroidJavaObject activity;
    // Use this for initialization
    void Start()
    {
        transform.name = "shipgame";
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // Update is called once per frame
    void Update()
    {

    }
  
    private void getmessage(string content){
        if (content.Equals("yes"))
        {
            Application.LoadLevel("Level1");
        }
    }

    void OnGUI()
    {

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainbackground);

        // Font sizes are set on the shared skin, so they apply to every label and button drawn
        // after them.
        GUI.skin.label.fontSize = 30;
        GUI.skin.button.fontSize = 20;

        GUI.skin.label.alignment = TextAnchor.LowerCenter;//设置文本位置
        GUI.Label(new Rect(0, 150, Screen.width, 100), "逃离太阳系(重力感应3D版)");

        //自动绘制开始游戏按钮
        if (GUI.Button(new Rect(Screen.width * 0.5f - 100, Screen.height * 0.5f, 200, 100), "开始游戏"))
        {

            // Needs the activity fetched in Start; the level load happens later in getmessage, not
            // here.
            activity.Call("getpoint", new object[] {String.Empty});
        }
        //自动绘制结束游戏按钮
        if (GUI.Button(new Rect(Screen.width * 0.5f - 100, Screen.height * 0.5f + 120, 200, 100), "退出游戏"))
        {
            Application.Quit();
        }
    }
}
