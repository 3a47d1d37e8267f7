/*
 * Holds a simple block's hit points, lowered by hp_down messages. On the first physics step at or
 * below zero, it spawns the effect matching its object name. It may drop a bonus, then destroys
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class block_simple_s : MonoBehaviour
{
    public float hp;
    public GameObject block_ef1;
    public GameObject block_ef2;
    public GameObject block_ef3;
    public GameObject bonus;
    private controller_s controller_s;
    public void Start()
    {
        controller_s = GameObject.Find("controller").GetComponent("controller_s") as controller_s;
    }
    public void FixedUpdate()
    {
        if (!(hp > 0))
        {
            if (gameObject.name == "block1") GameObject.Instantiate(block_ef1, transform.position, Quaternion.Euler(0, 0, 0));
            if (gameObject.name == "block1_2") GameObject.Instantiate(block_ef2, transform.position, Quaternion.Euler(0, 0, 0));
            if (gameObject.name == "block1_3") GameObject.Instantiate(block_ef3, transform.position, Quaternion.Euler(0, 0, 0));
            // A bonus drops only once the controller's bonus_rel passes 1100. It is then reset to
            // 0, so one bonus spawns per build-up.
            if (controller_s.bonus_rel > 1100)
            {
                controller_s.bonus_rel = 0;
                GameObject.Instantiate(bonus, transform.position, bonus.transform.rotation);
            }
            GameObject.Destroy(gameObject);
        }
    }
    public void hp_down(float value)
    {
        hp -= value;
    }
}
