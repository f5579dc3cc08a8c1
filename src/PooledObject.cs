using UnityEngine;
using System.Collections.Generic;

namespace RonnieJ.ObjectPool
{
    /// <summary>
    /// Keeps inactive copies of prefab under parant_transform. Initialize makes poolCount of them;
    /// PopFromPool gives the last one pushed back, or a new copy when none is left.
    /// </summary>
    [System.Serializable]
    public class PooledObject
    {
        public GameObject prefab;
        public int poolCount;
        public Transform parant_transform;

        private Stack<GameObject> pool = new Stack<GameObject>();

        public void Initialize()
        {
            for (int i = 0; i < poolCount; i++)
            {
                pool.Push(CreateItem());
            }
        }

        public GameObject PopFromPool()
        {
            if (pool.Count == 0)
            {
                return CreateItem();
            }
            return pool.Pop();
        }

        public void PushToPool(GameObject item)
        {
            item.SetActive(false);
            pool.Push(item);
        }

        GameObject CreateItem()
        {
            GameObject item = Object.Instantiate(prefab);
            item.SetActive(false);
            item.transform.parent = parant_transform;
            return item;
        }
    }
}
