using UnityEngine;

public class Stars : MonoBehaviour
{
    public float StarsSpeed;//星空背景下落的速度
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float distance = StarsSpeed * Time.deltaTime; //每帧下落距离
        transform.Translate(Vector3.down * distance);//星空背景下落的部分代码
        // The background wraps from -7.45 back to 9.9, a 17.35 span. The star texture must be at
        // least that tall to hide the jump.
        if (transform.position.y <= -7.45f)//当移动超出设定的边界范围时，移回顶部
        {
            transform.position = new Vector3(transform.position.x, 9.9f, transform.position.z);
        }
    }
}
