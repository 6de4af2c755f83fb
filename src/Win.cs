using UnityEngine;

public class Win : MonoBehaviour
{
    public Texture winbackground;//背景图片
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), winbackground);
        // This screen resets lives to 3, while Player.Start sets 2 again when the level loads.
        if (Input.anyKey)
        {
            Player.lives = 3;
            // Score and misses are cleared here, but hitnumber is not; Player.Start resets it when
            // a level begins.
            Player.score = 0;
            Player.missed = 0;
            Application.LoadLevel("MainScene");
        }
    }
}
