/*
 * Tracks a gem block's hit points, which drop through hp_down messages. A hit that leaves hp above
 * 0 spawns a small effect and swaps the glass texture to show the remaining hp. The hit that
 * breaks it spawns the break effect. The next physics step then destroys the object.
 */
using System;
using UnityEngine;

[Serializable]
public class block_gem_s : MonoBehaviour
{
    public GameObject ef;
    public int hp;
    public GameObject gem_ef1;
    public GameObject gem_ef2;
    public GameObject glass;
    public Texture[] texture;
    public GameObject sound_gem_break;
    private float mus_enabled;
    public void Start()
    {
        mus_enabled = UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("music"));
        glass.transform.localScale = new Vector3(1, 1, 1);
    }
    public void FixedUpdate()
    {
        ef.transform.Rotate(0, 0, 0.3f);
        if (hp <= 0) GameObject.Destroy(gameObject);
    }
    public void hp_down(int value)
    {
        hp -= value;
        if (hp > 0)
        {
            GameObject.Instantiate(gem_ef1, transform.position + new Vector3(0, 0, -0.5f), Quaternion.Euler(0, 0, 0));
            // Indexed by remaining hp, so hp 3 hit once uses texture[1]. The array needs at least
            // starting hp minus 1 entries.
            glass.GetComponent<Renderer>().material.mainTexture = texture[hp - 1];
        }
        else if (hp + value > 0)
        {
            // Only the hit that breaks the gem spawns the break sound and effect.
            if (mus_enabled == 1) GameObject.Destroy(GameObject.Instantiate(sound_gem_break, Vector3.zero, Quaternion.Euler(0, 0, 0)), 1);
            GameObject.Instantiate(gem_ef2, transform.position + new Vector3(0, 0, -0.5f), Quaternion.Euler(0, 0, 0));
        }
    }
}
