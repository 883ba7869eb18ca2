/*
 * Each frame rolls a number from 0 to 999 and, if it is below spawnrate while CanSpawn is set,
 * creates a copy of spawn at this object's position. Each spawn clears CanSpawn and starts a
 * coroutine that sets it again after a delay. That delay drops from 4 seconds below score 100 to 1
 * second from score 2500.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject spawn;
    public int spawnrate;
    public SCORE score;
    private bool CanSpawn = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // With spawnrate 20, a ready spawner fires on about 2% of frames.
        int spawnItem = Random.Range(0, 1000);
        if (spawnItem < spawnrate && CanSpawn)
        {
            Instantiate(spawn, new Vector3((gameObject.transform.position.x), (gameObject.transform.position.y)),Quaternion.identity);
            CanSpawn = false;
            if (score.score < 100)
            {
                StartCoroutine(cooldown(4f));
            }else if (score.score >= 100 && score.score < 500)
            {
                StartCoroutine(cooldown(3f));
            }else if (score.score >= 500 && score.score < 2500)
            {
                StartCoroutine(cooldown(2f));
            }else if (score.score >= 2500)
            {
                StartCoroutine(cooldown(1f));
            }
        }
    }

    IEnumerator cooldown(float waittime)
    {
        yield return new WaitForSeconds(waittime);
        CanSpawn = true;
    }
    
}
