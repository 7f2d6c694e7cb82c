/*
 * Each frame counts the objects tagged Enemy. Once none remain, it shows the turret, marks level 3
 * cleared in PlayerPrefs, sets GunShooter1.Shooting to false and raises the static pass flag.
 * Start first hides the turret and resets the static flags.
 */
using System;
using UnityEngine;
[Serializable]
public class enemylength3 : MonoBehaviour
{
    public GameObject[] enemy;
    [NonSerialized]
    public static int enemycount;
    [NonSerialized]
    public static bool track;
    public GameObject turret;
    public int counter;
    [NonSerialized]
    public static bool pass;
    public virtual void Start()
    {
        enemylength3.pass = false;
        this.turret.SetActive(false);
        enemylength3.track = false;
        this.enemy = GameObject.FindGameObjectsWithTag("Enemy");
    }
    public virtual void Update()
    {
        this.enemy = GameObject.FindGameObjectsWithTag("Enemy");
        enemylength3.enemycount = this.enemy.Length;
        // Enemies are searched for again every frame, so destroyed ones drop out of the count.
        // While none remain, this branch runs on every later frame and rewrites the PlayerPrefs
        // key each time.
        if (enemylength3.enemycount <= 0)
        {
            this.turret.SetActive(true);
            PlayerPrefs.SetString("level3cleared", "true");
            GunShooter1.Shooting = false;
            enemylength3.pass = true;
            // With counter starting at 0, track becomes true on the first cleared frame only, and
            // nothing here sets it back.
            if (this.counter == 0)
            {
                enemylength3.track = true;
                this.counter = 1;
            }
        }
    }
    public virtual void OnGUI()
    {
    }
    public virtual void Main()
    {
    }
}
