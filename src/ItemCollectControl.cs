/*
 * Spawns collectibles from a fixed pool. The first entry whose ActionObj returns false is placed
 * at the point; when every entry returns true, nothing spawns.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemCollectControl : MonoBehaviour
{
    public static ItemCollectControl instance;
    public List<ItemCollectObject> lstPool = new List<ItemCollectObject>();
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    public void CreateNewItemCollect(Vector3 posCreate)
    {
        for (int i = 0; i < lstPool.Count; i++)
        {
            ItemCollectObject itemObj = lstPool[i];
            if (!itemObj.ActionObj())
            {
                itemObj.CreateNewItem(posCreate);
                break;
            }
        }
    }
}
