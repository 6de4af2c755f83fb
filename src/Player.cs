/*
 * Controls the player's ship and holds the shared game state: the static lives, score, missed,
 * hitnumber and paused fields are read and changed by the falling objects, the shots and the other
 * scenes. Start resets the counters and fires every 0.15 seconds, and getvalue sets the direction
 * that Update steers by. A collision runs DestroyPlayer, which either respawns the ship with a
 * blinking grace period or, on the last life, passes the final numbers to the Android activity,
 * whose answer arrives in againgame.
 */
using System;
using UnityEngine;
using System.Collections;



public class Player : MonoBehaviour
{
    public static int lives = 2;//记录玩家的生命值
    public static int number = 1;
    public float playerSpeed; //飞船移动的速度
    float projectileOffset = 1.5f; //射出射弹的偏移量
    Vector2 m_screenpos;//定义一个Vector2型的变量m_screenpos
    float m_time = 0.1f;//定义一个float型的变量m_time
    public GameObject projectilePrefab;//定义一个射弹的游戏物体
    public GameObject explosionPrefab; //定义一个爆炸的游戏物体
    float shipMoveOnToScreenSpeed = 2.0f; //设置飞船移回屏幕的速度
    float blinkRate = 0.1f; //设置闪烁的速度
    int numberOfTimeToBlink = 10; //闪烁次数

    public static int score; //记录当前玩家的分数
    public static int missed;//记录玩家的错过的陨石
    public static int hitnumber;//记录击中陨石的个数

    private Transform m_transform;//定义一个Transform类默认为m_transform；
    public static float mobilescreenw;//手机的屏幕宽度
    private State state; //定义一个State类型的state变量
    public GameObject rocket;
    int blinkCount;
    private int direction;
    /// <summary>
    /// Enemy, Projectile and Rocketf skip their movement while this is true, and this class stops
    /// steering and firing.
    /// </summary>
    public static bool paused;
    private AndroidJavaObject activity;
    private int i;

    void Start()
    {
        // Static fields outlive scene loads, so they are reset here each time the level starts,
        // including a reload from againgame.
        lives = 2;
        score = 0;//初始化当前得分为0
        missed = 0;//初始化错过陨石数
        hitnumber = 0;//初始化击中的陨石为0
        InvokeRepeating("LaunchProjectile", 0, 0.15f); //每0.15秒调用一次发射射弹
        transform.position = new Vector3(0, -2f, transform.position.z);//初始化飞船的位置
        Input.multiTouchEnabled = false; //关闭多点触摸
        state = State.Playing; //设置状态为开始游戏
        transform.name = "shipgame";
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        //以上为调用Java代码的过程
        m_transform = transform;
    }

    /// <summary>
    /// Any string other than "right" or "left" stops the ship, since direction becomes 0.
    /// </summary>
    void getvalue(String str){
        if(str.Equals("right")){
            direction = 1; 
        }
        else if(str.Equals("left")){
            direction = -1;
        }else{
            direction = 0;
        }
    }

    void Update()
    {
        if ((state != State.Explosion)&&!paused)
        {
            // direction is -1, 0 or 1; with a playerSpeed of 2 and a 0.02 s frame, the ship moves
            // 0.04 units.
            float distance = direction*Time.deltaTime * playerSpeed;//每帧飞船移动的距离
            m_transform.Translate(Vector3.right * distance);//飞船按方向左右移动distance的距离

            if (m_transform.position.x <= -1.2f)//设置边界
            {
                m_transform.position = new Vector3(-1.2f, m_transform.position.y, transform.position.z);//超出设定的边界则不能往前移动
            }
            else if (m_transform.position.x >= 1.2f)//设置边界
            {
                m_transform.position = new Vector3(1.2f, m_transform.position.y, transform.position.z);//超出设定的边界则不能往前移动
            }
        }



    }

    void OnTriggerEnter(Collider otherObject)
    {
        // Only the Playing state takes hits, so collisions are ignored during the explosion and
        // during the blink period after a respawn.
        if (otherObject.tag == "enemy" && state == State.Playing)
        {
            Enemy enemyfunction = (Enemy)otherObject.gameObject.GetComponent("Enemy"); //render座位一个变量检索对象
            StartCoroutine(DestroyPlayer());
            // Respawning the enemy also counts a miss and takes 2 points through setposition.
            enemyfunction.setposition();
        }
    }

    //爆炸的函数
    IEnumerator DestroyPlayer()
    {
        state = State.Explosion;//把飞船的状态设置为爆炸
        Instantiate(explosionPrefab, m_transform.position, m_transform.rotation);//创建爆炸后的实例
        gameObject.renderer.enabled = false; //结束飞船的渲染
        m_transform.position = new Vector3(0, -2f, m_transform.position.z);//飞船的位置
        // Lives drop only after this wait, so the Lives label still shows the old count during the
        // explosion.
        yield return new WaitForSeconds(1.5f); //飞船在结束渲染之后的等待的时间
        lives--;
        if (lives > 0)
        {
            gameObject.renderer.enabled = true; //开启飞船的渲染
            while (m_transform.position.y < -2.8f)
            {
                float amtToMove = shipMoveOnToScreenSpeed * Time.deltaTime;
                m_transform.position = new Vector3(0, m_transform.position.y + amtToMove, m_transform.position.z);//飞船的位置改变
                yield return 0; //等待下一帧
            }
            state = State.Invisible;//设置飞船当前的状态为不可见
            // blinkCount rises only when the renderer turns back on. So 10 blinks take 20 toggles,
            // about 2 seconds at 0.1 s each, and the ship ends visible.
            while (blinkCount < numberOfTimeToBlink)
            {
                //切换为切换渲染，使得渲染界面关掉，实现闪烁
                gameObject.renderer.enabled = !gameObject.renderer.enabled;
                if (gameObject.renderer.enabled)
                {
                    blinkCount++;
                }
                yield return new WaitForSeconds(blinkRate);
            }
            blinkCount = 0;//回到闪烁次数0
            state = State.Playing;//进入playing的状态
        }
        else
        {
            // The state stays Explosion here, so the ship no longer moves or fires. missed and
            // hitnumber are sent as points, for example 3 misses give 6 and 4 hits give 40.
            string[] args = new string[3];
            args[0] = score.ToString();
            args[1] = (missed * 2).ToString();
            args[2] = (hitnumber * 10).ToString();
            activity.Call("Getdirection", args);
        }

    }

    void againgame(String content)
    {
        if (content.Equals("again"))
        {
            Application.LoadLevel(Application.loadedLevelName);
        }
        else
        {
            Application.LoadLevel("MainScene");
        }
    }

    //显示分数、生命、错过数、暂停和火箭按钮
    void OnGUI()
    {
        GUI.Label(new Rect (10, 20, 160, 40), "Score:" + score.ToString ());

        GUI.Label(new Rect(10, 60, 160, 40), "Lives:" + lives.ToString());
        GUI.Label(new Rect(10, 100, 160, 40), "Missed:" + missed.ToString());



        if (GUI.Button(new Rect(Screen.width-130, 20, 120, 40), "暂停"))
        {
            paused = true;
        }
        if (GUI.Button(new Rect(Screen.width-130, 20+50, 120, 40), "继续"))
        {
            paused = false;
        }
        // The button is evaluated first, so it is drawn even while the other conditions block the
        // launch.
        if (GUI.Button(new Rect(Screen.width-130, 20+100, 120, 40), "火箭") && (state != State.Explosion) && !paused)
        {
            Instantiate(rocket, m_transform.position + Vector3.up * m_transform.localScale.y, Quaternion.identity);
        }
    }

    //射出射弹的函数
    void LaunchProjectile()
    {
        // The repeating call keeps running on schedule; this check only skips a shot while the
        // ship is exploding or the game is paused.
        if ((state != State.Explosion) && !paused)
        {
            Vector3 launchPoint = new Vector3(m_transform.position.x, m_transform.position.y + m_transform.localScale.y,
                                              m_transform.position.z); //射出射弹的实际坐标位置
            Instantiate(projectilePrefab, launchPoint, Quaternion.identity); //实例化射弹的具体信息，并得到游戏物体的具体信息
        }
    }

    private enum State
    {
        Playing, //开始游戏
        Explosion,//飞船爆炸的过程
        Invisible,//飞船爆炸的时候不可见的
    }
}
