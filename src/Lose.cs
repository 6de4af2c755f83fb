using UnityEngine;

public class Lose : MonoBehaviour
{
    public Texture Losebackbround;//背景图片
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
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Losebackbround);
        // Any key or touch leaves this screen, and OnGUI can run several times per frame, so the
        // load call may repeat before the scene changes.
        if (Input.anyKey)
        {
            Application.LoadLevel("MainScene");
        }
    }
}
