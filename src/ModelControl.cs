/*
 * Touch control for a model: one finger turns it about its own vertical axis by horizontal drag,
 * and two fingers scale it uniformly by how much the distance between them changed since the last
 * frame, refusing any step that would bring an axis to 0.2 or below.
 */
using UnityEngine;

public class ModelControl : MonoBehaviour
{
    private Touch oldTouch1;  //上次触摸点1(手指1)
    private Touch newTouch1;  //本次触摸点1

    private Touch oldTouch2;  //上次触摸点2(手指2)
    private Touch newTouch2;  //本次触摸点2

    public float changeFactor = 125f;
    private Vector3 pos;
    private Vector3 pos1;
    private Vector3 pos2;

    void Update()
    {
        if (Input.touchCount <= 0)
        {
            return;
        }
        //第一根手指手指控制物体旋转
        if (Input.touchCount == 1)
        {
            Touch t = Input.GetTouch(0);
            Vector2 dp = t.deltaPosition;
            // 1/0.625 is 1.6, so a 10-pixel drag to the right turns the model 16 degrees about its
            // local down axis.
            transform.Rotate(Vector3.down * dp.x * 1f/0.625f, Space.Self);

        }

        if (Input.touchCount < 2)
        {
            return;
        }

        //第二种放大操作开始计算
        newTouch1 = Input.GetTouch(0);
        newTouch2 = Input.GetTouch(1);

        //第2点刚开始接触屏幕, 只记录，不做处理
        if (newTouch2.phase == TouchPhase.Began)
        {

            // When the second finger has just landed, both baselines are set and the frame ends,
            // so scaling starts from zero change instead of jumping from stale positions.
            oldTouch2 = newTouch2;
            oldTouch1 = newTouch1;
            return;
        }





        if (Input.touchCount == 2)
        {


            //1，求出双指开始触碰屏幕时A，B指间距的长度
            float distance_a_b_begin = Vector2.Distance(oldTouch1.position, oldTouch2.position);

            //2，求出双指手势移动过程中，A，B指间距的长度
            float distance_a_b_now = Vector2.Distance(newTouch1.position, newTouch2.position);

            //3，用distance_a_b_now减去distance_a_b_begin，根据差值的正负，
            // 判断双指手势是在做拉升（值为正）还是挤压（值为负）操作。

            float change = distance_a_b_now - distance_a_b_begin;


            // With factor 125, fingers spreading 25 pixels in one frame add 0.2 to every axis.
            float changeValue = change / changeFactor;

            Vector3 temp = transform.localScale;
            Vector3 temp2 = new Vector3(temp.x + changeValue, temp.y + changeValue, temp.z + changeValue);
            if (temp2.x > 0.2f && temp2.y > 0.2f && temp2.z > 0.2f)
            {
                transform.localScale = new Vector3(temp.x + changeValue, temp.y + changeValue, temp.z + changeValue);
            }
        }

        oldTouch1 = newTouch1;
        oldTouch2 = newTouch2;



    }
}
