/*
 * Spawns obstacles endlessly from a pool. Start makes one inactive copy of each prefab. From then
 * on, every three seconds a random pooled copy is turned on at x = 12. While
 * ScoreCounter.reachedThirty is false only the first nine pool entries can be picked; once it is
 * set, any entry can be.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InfiniteObstcles : MonoBehaviour
{
    public GameObject[] ObstalePrefabs;
    private int RandomIndex;
    public List<GameObject> poolingList;

    private void OnEnable()
    {
        ScoreCounter.reachedThirty = false;
    }
    // Start is called before the first frame update
    void Start()
    {

        poolingList = new List<GameObject>();

        DeactivateObstacles();
        InvokeRepeating("ActivateObstacles", 3,3);
    }

    void DeactivateObstacles()
    {
        for (int i = 0; i < ObstalePrefabs.Length; i++)
        {
            GameObject Obs;
            Obs = Instantiate(ObstalePrefabs[i]);
            Obs.SetActive(false);
            poolingList.Add(Obs);
        }
    }


    void ActivateObstacles()

    {

        // Random.Range with ints excludes its upper bound, so the early range gives indices 0 to
        // 8.
        if (ScoreCounter.reachedThirty == true)
            RandomIndex = Random.Range(0, ObstalePrefabs.Length);
        else
            RandomIndex = Random.Range(0, 9);

        // Every pass checks the same index, so the first pass turns on an inactive pick and the
        // later passes find it already active.
        for (int L = 0; L < poolingList.Count; L++)
        {
            if (!poolingList[RandomIndex].activeInHierarchy)
            {

                poolingList[RandomIndex].SetActive(true);
                poolingList[RandomIndex].transform.position = new Vector3(12, 0, 0);
            }
        }
    }


}
