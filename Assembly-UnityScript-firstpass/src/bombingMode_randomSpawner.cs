/*
 * Spawns a random bomb prefab at a randomly jittered height while the game is not paused. Every
 * fixed step it moves itself to a random y in [-2.7, 2.7] and accumulates time. Once the timer
 * reaches spawnSpeed01 it starts Spawn, which instantiates one prefab, resets the timer, and holds
 * timing for spawnSpeed02 seconds through the spawning flag. With increaseWithTime set, the
 * interval shortens at fixed readouts of an on-screen timer.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class bombingMode_randomSpawner : MonoBehaviour
{
    public float timer;
    public float spawnSpeed01;
    public float spawnSpeed02;
    public bool spawning;
    public GameObject[] spawnObj;
    public bool spawn;
    public bool increaseWithTime;
    public GameObject[] spawnedBombs;
    public scoringVars scoreMain;
    private GUIText guiTimer;
    private bool oneTime;

    public virtual void Start()
    {
        // The scene must contain objects named GUI_TIMER and scoreMain with these components,
        // because FixedUpdate dereferences both.
        guiTimer = (GUIText)GameObject.Find("GUI_TIMER").GetComponent(typeof(GUIText));
        scoreMain = (scoringVars)GameObject.Find("scoreMain").GetComponent(typeof(scoringVars));
    }

    public virtual void FixedUpdate()
    {
        if (scoreMain.gamePaused) {
            return;
        }
        if (increaseWithTime) {
            // The speeds change only on steps where the text matches exactly, and each later stage
            // overwrites the earlier one. The values persist after the text moves on.
            if (guiTimer.text == "0:30") {
                spawnSpeed01 = 0.4f;
                spawnSpeed02 = 0.4f;
            }
            if (guiTimer.text == "1:00") {
                spawnSpeed01 = 0.35f;
                spawnSpeed02 = 0.35f;
            }
            if (guiTimer.text == "1:30") {
                spawnSpeed01 = 0.3f;
                spawnSpeed02 = 0.3f;
            }
            if (guiTimer.text == "2:00") {
                spawnSpeed01 = 0.25f;
                spawnSpeed02 = 0.25f;
            }
            if (guiTimer.text == "2:30") {
                spawnSpeed01 = 0.2f;
                spawnSpeed02 = 0.2f;
            }
            if (guiTimer.text == "3:00") {
                spawnSpeed01 = 0.17f;
                spawnSpeed02 = 0.17f;
            }
            if (guiTimer.text == "3:30") {
                spawnSpeed01 = 0.16f;
                spawnSpeed02 = 0.16f;
            }
        }
        // The height is randomized on every step even when spawning is off, so each spawn uses the
        // latest random y.
        var randomHeight = UnityEngine.Random.Range(-2.7f, 2.7f);
        Vector3 position = transform.position;
        position.y = randomHeight;
        transform.position = position;
        if (!spawn) {
            return;
        }
        if (!spawning) {
            timer += Time.deltaTime;
        }
        // While a spawn waits, the timer stays at 0, so this check stops a second Spawn from
        // starting until spawning clears.
        if (timer < spawnSpeed01) {
            return;
        }
        StartCoroutine_Auto(Spawn());
    }

    public virtual IEnumerator Spawn()
    {
        if (!scoreMain.gamePaused) {
            spawning = true;
            timer = 0;
            // An int Range excludes its maximum, so the index runs from 0 to Length-1.
            int index = Mathf.Abs(UnityEngine.Random.Range(0, spawnObj.Length));
            GameObject prefab = spawnObj[index];
            UnityEngine.Object.Instantiate(prefab, transform.position, transform.rotation);
            yield return new WaitForSeconds(spawnSpeed02);
            spawning = false;
        }
    }

    public virtual void decreaseSpawnTime()
    {
        // Each call shortens both intervals by 0.05 seconds; for example, 0.4 becomes 0.35.
        spawnSpeed01 -= 0.05f;
        spawnSpeed02 -= 0.05f;
    }

    public virtual void Main()
    {
    }
}
