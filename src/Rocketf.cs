/*
 * Moves a rocket upward on each unpaused frame and removes it above y = 2.9. Any enemy it touches
 * is sped up, exploded and respawned at once, whatever its size.
 */
using UnityEngine;

public class Rocketf : MonoBehaviour
{
    public float Rocketspeed;//子弹射出的速度
    private Transform myRockettransform;//定义了一个Transform变量mytransform来得到游戏物体的属性
    public GameObject mReExplosion; //定义一个超级爆炸的游戏物体
    // Use this for initialization
    void Start()
    {
        myRockettransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (Player.paused) return;//暂停时不动
        float distance = Rocketspeed * Time.deltaTime; //计算子弹射出的距离
        myRockettransform.Translate(Vector3.up * distance);//每一帧子弹移动的距离
        if (myRockettransform.position.y >= 2.9f)//如果超出了一定位置，就会销毁子弹
        {
            Destroy(gameObject);//销毁子弹
        }

    }

    void OnTriggerEnter(Collider otherObject)
    {
        if (otherObject.tag == "enemy")
        {
            // Unlike a shot, a rocket hit is not counted in hitnumber. The respawn in setposition
            // takes 2 points and adds a miss, so a rocket kill nets 98.
            Player.score += 100;
            Enemy enemyfunction = (Enemy)otherObject.gameObject.GetComponent("Enemy"); //render座位一个变量检索对象
            enemyfunction.maxspeed += enemyfunction.addspeed;//子弹碰撞到陨石速度加速，使得陨石移动速度变化下落速度变快
            enemyfunction.minspeed += enemyfunction.addspeed;//子弹碰撞到陨石速度加速，使得陨石移动速度变化下落速度变快
            Destroy(gameObject);
            Instantiate(mReExplosion, enemyfunction.transform.position, enemyfunction.transform.rotation);//爆炸效果，走向为陨石的位置
            enemyfunction.setposition();

        }
    }
}
