using System;
using UnityEngine;

public class Enemy2 : MonoBehaviour
{
    public float enemyspeed;

    // Use this for initialization
    void Start()
    {
        Enemy2setposition();
    }

    // Update is called once per frame
    void Update()
    {
        if (Player.paused) return;//暂停时不动
        float distance = enemyspeed * Time.deltaTime; //每帧下落距离
        transform.Translate(Vector3.down * distance);//陨石下落的部分代码
        if (transform.position.y <= -3.25f)//当陨石移动超出设定的边界范围时，调用随机生成函数
        {
            Enemy2setposition();
        }
    }

    public void Enemy2setposition()
    {
        // Enemy2 stays hidden until Player.number exceeds 10, but it still falls and still adds to
        // the miss count while hidden.
        if(Player.number <= 10){
            transform.renderer.enabled = false;
        }else{
            transform.renderer.enabled = true;
        }
        // Unlike Enemy, this respawn adds a miss but takes no points.
        Player.missed++;
        // The object spawns left of the play area, between -12.3 and -3.9.
        float x = UnityEngine.Random.Range(-12.3f, -3.9f); //三维坐标的x值：-12.3到-3.9之间的随机数
        float y = 1.55f;//三维坐标的y值
        float z = 0;//三维坐标的z值
        transform.position = new Vector3(x, y, z);//把随机生成的变量传给游戏物体
    }

    void OnTriggerEnter(Collider otherObject)
    {

    }
}
