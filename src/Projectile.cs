/*
 * Moves a shot upward on each unpaused frame and removes it above y = 2.9. When it touches an
 * enemy, it scores, speeds that enemy up, and either halves or respawns it.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public float projectilespeed;//射弹出去的速度
    Transform mytransform;//定义了一个Transform变量mytransform来得到游戏物体的属性
    public GameObject mExplosion; //定义一个爆炸的所有

    // Use this for initialization
    void Start()
    {
        mytransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (Player.paused) return;//暂停时不动
        float distance = projectilespeed * Time.deltaTime; //计算子弹射出的距离
        mytransform.Translate(Vector3.up * distance);//每一帧子弹移动的距离
        if (mytransform.position.y >= 2.9f)//如果超出了一定位置，就会销毁子弹
        {
            Destroy(gameObject);//销毁子弹
        }
    }

    void OnTriggerEnter(Collider otherObject)
    {
        if (otherObject.tag == "enemy")
        {
            Player.score += 10;
            Player.hitnumber++;
            Enemy enemyfunction = (Enemy)otherObject.gameObject.GetComponent("Enemy"); //render座位一个变量检索对象
            enemyfunction.maxspeed += enemyfunction.addspeed;//子弹碰撞到陨石速度加速，使得陨石移动速度变化下落速度变快
            enemyfunction.minspeed += enemyfunction.addspeed;//子弹碰撞到陨石速度加速，使得陨石移动速度变化下落速度变快
            // Destroy takes effect at the end of the frame, so the lines after it still run.
            Destroy(gameObject);
            Instantiate(mExplosion, enemyfunction.transform.position, enemyfunction.transform.rotation);//爆炸效果，走向为陨石的位置
            // Enemies spawn at a scale of 0.2 to 0.8, so only those above 0.5 take two hits: 0.8
            // halves to 0.4, and the next hit respawns it. Respawning costs 2 points in
            // setposition, so that final hit nets 8.
            if (enemyfunction.transform.localScale.x > 0.5)
            {
                enemyfunction.transform.localScale = new Vector3(enemyfunction.transform.localScale.x / 2, enemyfunction.transform.localScale.x / 2, enemyfunction.transform.localScale.x / 2);
            }
            else
            {
                enemyfunction.setposition();
            }

        }
    }
}
