/*
 * Drives one falling, spinning object. Update tumbles it and moves it down on each unpaused frame.
 * setposition returns it to the top with a new size and spin, both when it reaches the bottom and
 * when other scripts call it after a hit.
 */
using System;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float maxspeed; //存储随机速度的最大值
    public float minspeed; //随机速度的最小值
    public float currentspeed;//存储当前速度
    private float x;//三维坐标的x
    private float y;//三维坐标的y
    private float z;//三维坐标的z
    float currentscalex;
    float currentscaley;
    float currentscalez;
    float currentRotateSpeed;
    public float addspeed;
    float minscale = 0.2f; //随机生成大小的最小值
    float maxscale = 0.8f; //随机生成大小的最大值
    // Use this for initialization
    void Start()
    {
        setposition();
    }

    // Update is called once per frame
    void Update()
    {
        if(!Player.paused){
            float angle = currentRotateSpeed* Time.deltaTime;
            transform.Rotate(new Vector3(-1, 0, 0) * angle);
            // Redrawn every frame, so the fall rate jitters within the range.
            currentspeed = UnityEngine.Random.Range(minspeed, maxspeed); //设置随机的速度
            float distance = currentspeed * Time.deltaTime; //每帧下落距离
            transform.Translate(Vector3.down * distance);//陨石下落的部分代码
            if (transform.position.y <= -3.25f)//当陨石移动超出设定的边界范围时，调用随机生成函数
            {
                setposition();
            }
        }
      
    }

    //随机生成坐标的位置
    public void setposition()
    {
        currentscalex = UnityEngine.Random.Range(minscale, maxscale);
        currentRotateSpeed = UnityEngine.Random.Range(60f, 120f);
        // Each call counts a miss and takes 2 points, even the first call from Start; score is
        // floored at 0, so a score of 1 becomes 0.
        Player.missed++;
        Player.score -= 2;
        if (Player.score < 0)
        {
            Player.score = 0;
        }
        x = UnityEngine.Random.Range(-1.2f, 1.2f); //三维坐标的x值：-1.2到1.2之间的随机数
        y = 2.55f;//三维坐标的y值
        z = 0;//三维坐标的z值
        transform.position = new Vector3(x, y, z);//把随机生成的变量传给游戏物体
        // One random value sets all three axes, so the scale stays uniform between 0.2 and 0.8.
        transform.localScale = new Vector3(currentscalex, currentscalex, currentscalex);
    }

    void OnTriggerEnter(Collider otherObject)
    {

    }
}
